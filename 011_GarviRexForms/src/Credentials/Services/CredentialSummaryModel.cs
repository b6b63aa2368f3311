/*
 * Groups the summary counts of four credential types; HasItems is true when any of them has a
 * count above zero.
 */
namespace GarviRex.Forms.Credentials.Services
{
    public class CredentialSummaryModel
    {
        public bool HasItems =>
            HealthCard.HasItems
            || VehicleRegistration.HasItems
            || ConcealedCarryPermit.HasItems
            || MedicaidCard.HasItems;

        /// <summary>
        /// Each starts as an empty item with count zero, so a new summary reports no items.
        /// </summary>
        public CredentialSummaryItemModel HealthCard { get; set; } = new CredentialSummaryItemModel();

        public CredentialSummaryItemModel VehicleRegistration { get; set; } = new CredentialSummaryItemModel();

        public CredentialSummaryItemModel ConcealedCarryPermit { get; set; } = new CredentialSummaryItemModel();

        public CredentialSummaryItemModel MedicaidCard { get; set; } = new CredentialSummaryItemModel();
    }
}
