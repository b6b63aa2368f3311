/*
 * Groups a list of named status results under one issuer name.
 */
using System.Collections.Generic;

namespace GarviRex.Common.Unified.Features.Statuses
{
	public class IssuerStatus
	{
		public string IssuerName { get; set; }

		public List<StatusResult> StatusResults { get; set; }
	}
}
