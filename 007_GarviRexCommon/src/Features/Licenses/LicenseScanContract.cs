/*
 * A license scan result: a status string and portrait bytes.
 */
namespace GarviRex.Common.Features.Licenses
{
    public class LicenseScanContract
    {
        public string Status { get; set; }
        public byte[] Portrait { get; set; }
    }

}
