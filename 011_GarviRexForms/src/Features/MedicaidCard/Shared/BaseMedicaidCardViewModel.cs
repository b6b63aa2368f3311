/*
 * Gives Medicaid card pages shared flows on top of IMedicaidCardService and the credential cache.
 * These cover provisioning with error popups, pruning cards the server no longer finds, and
 * blanking cached card data. DisassociateAndReturnValidCards treats a NotFound head-of-household
 * card as removal of the whole household. ClearDataFromStorage rewrites cache entries with null
 * Data, which MapToMedicaidCardModel then maps to blank models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Forms.Controls.Popups.MedicaidCards;
using GarviRex.Forms.Credentials.Domain;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Credentials.Services;
using GarviRex.Forms.Features.MedicaidCard.Extensions;
using GarviRex.Forms.Features.MedicaidCard.Models;
using GarviRex.Forms.Features.MedicaidCard.Services;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Helpers;
using GarviRex.Common.Unified.Features.Credentials;
using UnauthenticatedCredentialType = GarviRex.Common.Unified.Features.Credentials.CredentialType;

namespace GarviRex.Forms.Features.MedicaidCard.Shared
{
    public class BaseMedicaidCardViewModel : BasePageViewModel
    {
        protected readonly IMedicaidCardService medicaidCardService;
        private readonly ICredentialCacheService cacheService;

        protected BaseMedicaidCardViewModel(IMedicaidCardService medicaidCardService, ICredentialCacheService cacheService)
        {
            this.medicaidCardService = medicaidCardService;
            this.cacheService = cacheService;
            // IsLoading starts true; nothing in this class clears it.
            IsLoading = true;
        }

        protected async Task<MedicaidCardModel> Provision(MedicaidCardProvisionModel model, RequestConfig config = null)
        {
            if (config == null)
            {
                config = RequestConfig.Default;
            }
            var result = await medicaidCardService.Provision(config, model);

            if (result == null)
            {
                await DialogService.ShowError("There was an error. Please try again.", "Oops", "Close", null, false);
                return null;
            }

            // A non-Found result is still returned after the popup, so callers must check
            // SearchResponseType themselves. NotFound and Unavailable get a Try Again button, and
            // any other type gets Dismiss.
            if (result.SearchResponseType != CredentialSearchResultType.Found)
            {
                var buttonText = result.SearchResponseType == CredentialSearchResultType.NotFound ||
                                 result.SearchResponseType == CredentialSearchResultType.Unavailable
                    ? "Try Again"
                    : "Dismiss";

                await ShowErrorPopup(result.SearchResponseMessage, buttonText);
            }

            return result;
        }

        protected async Task<List<MedicaidCardModel>> DisassociateAndReturnValidCards(List<MedicaidCardModel> cards)
        {
            if (cards == null)
            {
                return new List<MedicaidCardModel>();
            }

            // The first head-of-household card decides for the household. If there is none, every
            // card is handled as a spouse below.
            var headCard = cards.FirstOrDefault(x => x.GetIsHeadOfHousehold());

            if (headCard != null && headCard.SearchResponseType == CredentialSearchResultType.NotFound)
            {
                // Iterates over a copy because cards is modified inside the loop. Delete's result
                // is not checked, and a card with no ReferenceId is deleted as Guid.Empty.
                foreach (var card in cards.ToList())
                {
                    await medicaidCardService.Delete(RequestConfig.Cached, card.ReferenceId.GetValueOrDefault());

                    cards.Remove(card);
                }

                await ShowDisassociationPopup();

                return new List<MedicaidCardModel>();
            }

            // A spouse card that is NotFound is dropped on its own; the rest of the household stays.
            var spouses = cards.Where(x => !x.GetIsHeadOfHousehold()).ToList();

            // One popup covers all dropped spouses. For example, a Found head with spouses A
            // (Found) and B (NotFound) deletes B, shows the popup once and returns head and A. The
            // caller's list is also changed in place.
            var shouldShowDisassociationPopup = false;

            foreach (var card in spouses)
            {
                if (card.SearchResponseType == CredentialSearchResultType.NotFound)
                {
                    await medicaidCardService.Delete(RequestConfig.Cached, card.ReferenceId.GetValueOrDefault());

                    cards.Remove(card);

                    shouldShowDisassociationPopup = true;
                }
            }

            if (shouldShowDisassociationPopup)
            {
                await ShowDisassociationPopup();
            }

            return cards.ToList();
        }

        protected async Task ShowErrorPopup(string message, string buttonText = "Dismiss")
        {
            await new MedicaidCardErrorPopup(message, buttonText).Show(true);
        }

        protected async Task ClearDataFromStorage(Guid? referenceId = null)
        {
            var cardCache = await cacheService.List(UnauthenticatedCredentialType.LAMedicaidCard);

            // Without a referenceId, every cached card is blanked. With one, only the first
            // matching entry is blanked, and nothing happens if none matches.
            if (referenceId == null)
            {
                foreach (var card in cardCache)
                {
                    await ClearCardData(card);
                }

                return;
            }

            var cacheCard = cardCache.FirstOrDefault(x => x.ReferenceId == referenceId);

            if (cacheCard != null)
            {
                await ClearCardData(cacheCard);
            }
        }

        private async Task ClearCardData(CredentialCacheModel model)
        {
            // Builds a fresh record: Data becomes null while identity and Metadata are kept.
            // LastUpdatedDateUtc is not copied, so it takes its default.
            var newModel = new CredentialCacheModel
            {
                Ownership = model.Ownership,
                ReferenceId = model.ReferenceId,
                Type = model.Type,
                Data = null,
                Metadata = model.Metadata
            };

            await cacheService.CreateOrUpdate(newModel);
        }

        private async Task ShowDisassociationPopup()
        {
            await new MedicaidCardErrorPopup("Your Medicaid health plan card can no longer be located and has been removed from your account.\r\n\r\nYou can contact Dorneto Medicaid at 1-800-555-0100 or contact your Medicaid health plan.", "Dismiss").Show(true);
        }
    }
}
