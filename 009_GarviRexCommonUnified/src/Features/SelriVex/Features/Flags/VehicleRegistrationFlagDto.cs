/*
 * Carries one flag's code, label, status and two boolean settings. Three constructors fill all
 * five properties: two derive Status from IsProvisionable, and one stores Status as given.
 */
namespace GarviRex.Common.Unified.Features.SelriVex.Features.Flags
{
    public class VehicleRegistrationFlagDto
    {

        /// <summary>
        /// Leaves both strings null and both booleans false, for callers that set the properties
        /// afterwards.
        /// </summary>
        public VehicleRegistrationFlagDto()
        {

        }

        /// <summary>
        /// C# prefers this constructor over the next one when a call passes a single bool, because
        /// it needs no default values. That one value sets both booleans, so false gives "N/A".
        /// </summary>
        public VehicleRegistrationFlagDto(string code, string description, bool IsProvisionableAndRenewable)
        {
            Code = code;
            Description = description;
            IsProvisionable = IsProvisionableAndRenewable;
            IsRenewable = IsProvisionableAndRenewable;
            Status = IsProvisionable ? "Valid" : "N/A";
        }

        public VehicleRegistrationFlagDto(string code, string description, bool isProvisionable = true, bool isRenewable = true)
        {
            Code = code;
            Description = description;
            IsProvisionable = isProvisionable;
            IsRenewable = isRenewable;
            Status = IsProvisionable ? "Valid" : "N/A";
        }

        /// <summary>
        /// Status is kept exactly as passed, whatever IsProvisionable is.
        /// </summary>
        public VehicleRegistrationFlagDto(string code, string description, string status, bool isProvisionable = true, bool isRenewable = true)
        {
            Code = code;
            Description = description;
            IsProvisionable = isProvisionable;
            IsRenewable = isRenewable;
            Status = status;
        }

        public string Code { get; set; }
        public string Description { get; set; }
        public string Status { get; set; }
        public bool IsProvisionable { get; set; }
        public bool IsRenewable { get; set; }
    }
}
