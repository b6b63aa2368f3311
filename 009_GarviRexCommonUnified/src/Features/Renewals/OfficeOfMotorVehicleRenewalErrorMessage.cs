/*
 * Describes a renewal failure by code, cause and message. The parameterless constructor leaves all
 * three null, while the other constructor sets only Message.
 */
namespace GarviRex.Common.Unified.Features.Renewals
{
    public class OfficeOfMotorVehicleRenewalErrorMessage
    {
        public OfficeOfMotorVehicleRenewalErrorMessage()
        {
        }
        public OfficeOfMotorVehicleRenewalErrorMessage(string message)
        {
            Message = message;
        }
        public string Code { get; set; }
        //Root cause for transaction failing
        public string Cause { get; set; }
        public string Message { get; set; }
    }
}
