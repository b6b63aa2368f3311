/*
 * Pairs an UpgradeRequired value with a message that defaults to "Upgrade Required" when the
 * constructor is called without one.
 */
namespace GarviRex.Common.Unified.Features.Network
{
    public class UpgradeRequiredDto
    {
        public UpgradeRequiredDto(UpgradeRequired required, string message = "Upgrade Required")
        {
            Required = required;
            Message = message;
        }

        public string Message { get; set; }
        public UpgradeRequired Required { get; set; }
    }
}
