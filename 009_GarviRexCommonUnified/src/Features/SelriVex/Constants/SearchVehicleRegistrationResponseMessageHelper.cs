/*
 * Maps each vehicle registration search response type to the message text shown to the user. The
 * texts are held as fields, most of them static rather than const. A static dictionary built from
 * these fields backs GetMessageFromType, which VehicleRegistrationDto.SetSearchResult calls to
 * fill its SearchResponseMessage. Several response types share one text, so a message alone does
 * not identify the type that produced it.
 */
namespace GarviRex.Common.Unified.Features.SelriVex.Constants
{
    using System.Collections.Generic;

    public class SearchVehicleRegistrationResponseMessageHelper
    {
        /// <summary>
        /// The non-const fields can be reassigned at run time. The dictionary keeps the string each
        /// field held when the type was initialized, so a later reassignment does not change what
        /// GetMessageFromType returns.
        /// </summary>
        public static string Found = "Your Vehicle Registration was located.";
        public const string Error = "There was an error provisioning this Vehicle Registration.";
        public const string Duplicate = "This Vehicle Registration has already been added to your account.";
        public static string NotFound = "Unable to locate your Vehicle Registration. Please verify that the information is correct and matches your printed registration certificate. Contact the Office of Motor Vehicles at 555-555-0100 for assistance.";
        public static string AcquiredDateMismatch = "The information provided does not match the most recent registration for this vehicle. Please verify the information or contact the Office of Motor Vehicles at 555-555-0100 for assistance.";
        /// <summary>
        /// NameMismatch and DriversLicenseMismatch carry identical text, so a caller that must tell
        /// these two results apart has to use the response type, not the message.
        /// </summary>
        public static string NameMismatch = "Your driver's license or ID does not match the owner on the most recent registration for this vehicle. Please contact the Office of Motor Vehicles at 555-555-0100 for assistance.";
        public static string DriversLicenseMismatch = "Your driver's license or ID does not match the owner on the most recent registration for this vehicle. Please contact the Office of Motor Vehicles at 555-555-0100 for assistance.";
        public static string InvalidFlags = "This vehicle registration is not available to view in GarviRex. Please contact the Office of Motor Vehicles at 555-555-0100 for assistance.";
        public static string ItiNotFound = "There was an error retrieving your vehicle registration. Please contact the Office of Motor Vehicles at 555-555-0100 for assistance.";
        public static string ComingSoon = "Some vehicle registrations are not currently supported in GarviRex, including leasing, renting, and others. We are working to add these in the near future.";
        public static string OMVIneligible = "Due to OMV provisioning rules, this vehicle is ineligible to have a certificate shown in GarviRex.";

        /// <summary>
        /// This field must stay below the message fields. Static initializers run in textual order,
        /// so placing it above them would store null for every non-const message. ItiError reuses
        /// the ItiNotFound text, Provisionable reuses Found, ImportNotFound reuses NotFound, and
        /// Disallowed uses ComingSoon.
        /// </summary>
        private static Dictionary<SearchVehicleRegistrationResponseType, string> Responses = new Dictionary<SearchVehicleRegistrationResponseType, string>()
        {
            { SearchVehicleRegistrationResponseType.Found, Found },
            { SearchVehicleRegistrationResponseType.Error, Error },
            { SearchVehicleRegistrationResponseType.Duplicate, Duplicate },
            { SearchVehicleRegistrationResponseType.NotFound, NotFound },
            { SearchVehicleRegistrationResponseType.AcquiredDateMismatch, AcquiredDateMismatch },
            { SearchVehicleRegistrationResponseType.NameMismatch, NameMismatch },
            { SearchVehicleRegistrationResponseType.DriversLicenseMismatch, DriversLicenseMismatch },
            { SearchVehicleRegistrationResponseType.InvalidFlags, InvalidFlags },
            { SearchVehicleRegistrationResponseType.ItiNotFound, ItiNotFound },
            { SearchVehicleRegistrationResponseType.ItiError, ItiNotFound },
            { SearchVehicleRegistrationResponseType.Disallowed, ComingSoon },
            { SearchVehicleRegistrationResponseType.Provisionable, Found },
            { SearchVehicleRegistrationResponseType.ImportNotFound, NotFound },
            { SearchVehicleRegistrationResponseType.OMVIneligible, OMVIneligible },
        };

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for any enum value that has no entry
        /// in Responses, including an undefined integer cast to the enum. Adding a member to
        /// SearchVehicleRegistrationResponseType therefore needs a matching entry here, or this
        /// lookup fails for it.
        /// </summary>
        public static string GetMessageFromType(SearchVehicleRegistrationResponseType type)
        {
            return Responses[type];
        }
    }
}
