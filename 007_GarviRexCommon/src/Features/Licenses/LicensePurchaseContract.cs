/*
 * Purchase details: platform, signed data, signature, product id and transaction id.
 */
namespace GarviRex.Common.Features.Licenses
{
    public class LicensePurchaseContract
    {
        public string PurchasePlatform { get; set; }
        public string PurchaseSignedData { get; set; }
        public string PurchaseSignature { get; set; }
        public string ProductId { get; set; }
        public string TransactionId { get; set; }
    }
}
