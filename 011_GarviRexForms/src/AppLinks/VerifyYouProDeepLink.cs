/*
 * Holds the integer company id and reference number read from a deep-link query.
 */
namespace GarviRex.Forms.AppLinks
{
    public class VerifyYouProDeepLink
    {

        public int CompanydId { get; set; }
        public string ReferenceNumber { get; set; }
        
    }
}
