/*
 * Reads single named values from a Medicaid card's element collection through the shared
 * credential-elements helper. Each accessor first guards against a missing card, a null element
 * list or an empty one, and returns a neutral default: an empty string, null or false. The date
 * and flag accessors turn the stored text into typed values.
 */
using System;
using GarviRex.Forms.Features.MedicaidCard.Models;
using GarviRex.Common.Unified.Features.Credentials.Helpers;

namespace GarviRex.Forms.Features.MedicaidCard.Extensions
{
    public static class MedicaidCardModelExtensions
    {
        public static string GetFirstName(this MedicaidCardModel medicaidCard)
        {
            // The null-conditional covers both a null card and null Elements, and the count check
            // skips the helper call for an empty list.
            if (medicaidCard?.Elements == null || medicaidCard.Elements.Count == 0)
                return string.Empty;
            
            return CredentialElementsExtensions.GetElementValue(medicaidCard.Elements, "FirstName");
        }

        public static string GetLastName(this MedicaidCardModel medicaidCard)
        {
            if (medicaidCard?.Elements == null || medicaidCard.Elements.Count == 0)
                return string.Empty;
            
            return CredentialElementsExtensions.GetElementValue(medicaidCard.Elements, "LastName");
        }

        public static DateTime? GetDateOfBirth(this MedicaidCardModel medicaidCard)
        {
            if (medicaidCard?.Elements == null || medicaidCard.Elements.Count == 0)
                return null;
            
            return CredentialElementsExtensions.GetElementDate(medicaidCard.Elements, "DateOfBirth");
        }

        public static bool GetIsHeadOfHousehold(this MedicaidCardModel medicaidCard)
        {
            if (medicaidCard?.Elements == null || medicaidCard.Elements.Count == 0)
                return false;
            
            var value = CredentialElementsExtensions.GetElementValue(medicaidCard.Elements, "IsHeadOfHousehold");
            
            if (string.IsNullOrEmpty(value))
                return false;
                
            // bool.TryParse accepts "true" or "False" in any letter case, so any other text, such
            // as "1" or "yes", yields false rather than throwing.
            return bool.TryParse(value, out bool result) && result;
        }
    }
}
