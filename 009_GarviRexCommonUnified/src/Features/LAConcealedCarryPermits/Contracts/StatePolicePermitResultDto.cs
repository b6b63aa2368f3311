/*
 * A generic wrapper that pairs any payload with a concealed carry permit search type and message.
 */
using GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Domain;

namespace GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Contracts
{
	public class StatePolicePermitResultDto<T>
	{
		public T Data { get; set; }
		public string SearchResponseMessage { get; set; }
		public ConcealedCarryPermitSearchResponseType SearchResponseType { get; set; }
	}
}
