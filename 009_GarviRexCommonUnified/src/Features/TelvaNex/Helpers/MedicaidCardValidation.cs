using System;
using System.Text.RegularExpressions;

namespace GarviRex.Common.Unified.Features.TelvaNex.Helpers
{
    public static class MedicaidCardValidation
    {
        /// <summary>
        /// Accepts only MM/DD/YYYY with a year from 1900 to 2099 that falls strictly before today.
        /// </summary>
        public static bool IsValidDateOfBirth(string dob)
        {
            //If dob string is null or empty we are done validating.
            if (string.IsNullOrEmpty(dob))
            {
                return false;
            }

            //Reg Exp. to check a date is formatted properly
            //https://www.oreilly.com/library/view/regular-expressions-cookbook/9780596802837/ch04s04.htm
            bool isValidDateOfBirth = Regex.IsMatch(dob, @"^(0[1-9]|1[012])[/](0[1-9]|[12][0-9]|3[01])[/](19|20)\d\d$");

            //Checks to see if dob can be DateTime object AND The DOB is before Today's Time. 
            return isValidDateOfBirth && DateTime.TryParse(dob, out DateTime dateOfBirth) && dateOfBirth < DateTime.Today;
        }

        /// <summary>
        /// Requires both checks. The length check alone is satisfied by any 11 characters.
        /// </summary>
        public static bool IsValidSSN(string ssn)
        {
            return IsValidSSNLength(ssn) && IsValidSSNString(ssn);
        }

        public static bool IsValidSSNLength(string ssn)
        {
            if (string.IsNullOrEmpty(ssn))
            {
                return false;
            }

            // 11 characters is the dashed form: 3 + 2 + 4 digits plus two hyphens.
            return ssn.Length == 11;
        }

        /// <summary>
        /// Checks only that the value is 16 characters long. Non-digit characters pass.
        /// </summary>
        public static bool IsValidCCN(string ccn)
        {
            if (string.IsNullOrEmpty(ccn))
            {
                return false;
            }

            return ccn.Length == 16;
        }

        public static bool IsValidSSNString(string ssn)
        {
            if (string.IsNullOrEmpty(ssn))
            {
                return false;
            }
            //Reg Exp. to https://www.oreilly.com/library/view/regular-expressions-cookbook/9780596802837/ch04s04.htm
            //This is used to verify that the format string is correct; it doesn't check if the SSN is valid.
            return !string.IsNullOrEmpty(ssn) && Regex.IsMatch(ssn, @"^(?!(000|666|9))\d{3}-(?!00)\d{2}-(?!0000)\d{4}$");
        }

    }
}
