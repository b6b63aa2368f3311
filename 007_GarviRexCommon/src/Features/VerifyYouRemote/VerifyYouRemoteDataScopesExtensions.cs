/*
 * Adds flag checks on nullable remote data scopes, and a lower-case display label for each listed
 * scope.
 */
namespace GarviRex.Common.Features.VerifyYouRemote {
    public static class VerifyYouRemoteDataScopesExtensions {
        /// <summary>
        /// A null value counts as having every flag, so null checked for Name gives true. Otherwise
        /// HasFlag needs every bit of dataScopes to be set.
        /// </summary>
        public static bool HasFlagOrIsNull(this VerifyYouRemoteDataScopes? potentialDataScopes, VerifyYouRemoteDataScopes dataScopes)
        {
            return (potentialDataScopes.HasValue && potentialDataScopes.Value.HasFlag(dataScopes))
                || !potentialDataScopes.HasValue
                ;
        }

        /// <summary>
        /// The strict variant: null gives false, otherwise it runs the same HasFlag test, which is
        /// true when dataScopes is zero.
        /// </summary>
        public static bool HasFlagOrIsFalseNull(this VerifyYouRemoteDataScopes? potentialDataScopes, VerifyYouRemoteDataScopes dataScopes)
        {
            return potentialDataScopes.HasValue && potentialDataScopes.Value.HasFlag(dataScopes);
        }

        public static string DisplayName(this VerifyYouRemoteDataScopes flags) {

            // Each case matches one exact value; any value without a case returns an empty string.
            switch (flags) {
                case VerifyYouRemoteDataScopes.FrontPortrait:
                    return "portrait";
                case VerifyYouRemoteDataScopes.Name:
                    return "name";
                case VerifyYouRemoteDataScopes.LicenseStatus:
                    return "license status";
                case VerifyYouRemoteDataScopes.LicenseNumber:
                    return "license #";
                case VerifyYouRemoteDataScopes.DateOfIssue:
                    return "license issue date";
                case VerifyYouRemoteDataScopes.DateOfBirth:
                    return "date of birth";
                case VerifyYouRemoteDataScopes.Address:
                    return "address";
                case VerifyYouRemoteDataScopes.LicenseClass:
                    return "license class";
                case VerifyYouRemoteDataScopes.Sex:
                    return "sex";
                case VerifyYouRemoteDataScopes.AuditNumber:
                    return "audit #";
                case VerifyYouRemoteDataScopes.Signature:
                    return "signature";
                case VerifyYouRemoteDataScopes.CoarseAge:
                    return "coarse age";
                case VerifyYouRemoteDataScopes.VaccinationStatus:
                    return "vaccination status";
                case VerifyYouRemoteDataScopes.VaccinationDate:
                    return "vaccination date";
                default:
                    return string.Empty;
            }
        }
    }
}
