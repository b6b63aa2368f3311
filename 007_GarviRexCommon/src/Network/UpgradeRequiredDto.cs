/*
 * Pairs an UpgradeRequired value with a message. The constructor requires the value and defaults
 * the message to "Upgrade Required".
 */
namespace GarviRex.Common.Network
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
