/*
 * Reads the search response type stored as a string element in a credential's data element list.
 * It falls back to Error when the value is absent or unparseable.
 */
using System;
using System.Collections.Generic;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.Credentials.Helpers;
using GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Domain;

namespace GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Extensions
{
	public static class ConcealedCarryPermitElementsExtensions
	{
		public static ConcealedCarryPermitSearchResponseType GetConcealedCarryPermitSearchResponseType(this List<CredentialDataElementDto> elements)
		{
			var value = elements.GetElementValue("SearchResponseType");
			
			if (value == null)
				return ConcealedCarryPermitSearchResponseType.Error;

			// The match ignores case, so "found" parses. A numeric string also parses, even one
			// that names no defined member.
			if (!Enum.TryParse(value, true, out ConcealedCarryPermitSearchResponseType searchResponseType))
				return ConcealedCarryPermitSearchResponseType.Error;

			return searchResponseType;
		}
	}
}
