/*
 * Provisions a concealed carry permit for the driver license number held in LicenseState and turns
 * the service result into a ProvisionResponse, showing an error dialog for every outcome other
 * than Found. Provision checks the outcomes in a fixed order: no model, Duplicate, NotFound, any
 * other non-Found type, and finally Found. When a referenceId is passed with a Duplicate or
 * NotFound result, that stored permit is deleted before the dialog appears. The class also holds
 * the loading, error and empty-message state that permit pages bind to. IsLoading and HasErrors
 * both raise a change for IsContentReady, so bindings to it refresh.
 */
using System.Threading.Tasks;
using GarviRex.Forms.Features.ConcealedCarryPermit.Constants;
using GarviRex.Forms.Features.ConcealedCarryPermit.Models;
using GarviRex.Forms.Features.ConcealedCarryPermit.Services;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Helpers;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Domain;
using static GarviRex.Forms.Configuration.App;
using GarviRex.Forms.Credentials.Network;

namespace GarviRex.Forms.Features.ConcealedCarryPermit.Pages.Shared
{
    /// <summary>
    /// Derived pages supply the service through this constructor, and Provision uses it for both
    /// the lookup and any deletion.
    /// </summary>
    public abstract class BaseConcealedCarryPermitPageViewModel : RefreshPageViewModel
    {
        private bool isLoading;
        private bool hasErrors;
        private readonly IConcealedCarryPermitService concealedCarryPermitService;
        private string emptyMessage;


        protected BaseConcealedCarryPermitPageViewModel(IConcealedCarryPermitService concealedCarryPermitService)
        {
            this.concealedCarryPermitService = concealedCarryPermitService;
        }

        /// <summary>
        /// Without a referenceId, the dialogs describe the lookup result. With one, a Duplicate or
        /// NotFound result deletes that stored permit, and the dialog says it was removed.
        /// </summary>
        public async Task<ProvisionResponse<ConcealedCarryPermitModel>> Provision(RequestConfig config, System.Guid? referenceId = null)
        {
            // Number and DriversLicenseNumber both carry the same license number, and Ownership is
            // always Self.
            var model = await concealedCarryPermitService
                .Provision(config, new ConcealedCarryPermitProvisionModel
                {
                    ReferenceId = referenceId,
                    Ownership = Ownership.Self,
                    Type = CredentialType.LAConcealedCarryPermit,
                    Number = LicenseState.DriverLicenseNumber,
                    DriversLicenseNumber = LicenseState.DriverLicenseNumber
                });


            // A null model means the service got no response. The dialog depends on
            // config.ShowErrors, but the Error response is returned either way, with Result left
            // at its default.
            if (model == null)
            {
                if (config.ShowErrors)
                {
                    await DialogService.ShowError("There was an error communicating with the server.",
                        "Oops");
                }
                return new ProvisionResponse<ConcealedCarryPermitModel>
                {
                    Response = ConcealedCarryPermitSearchResponseType.Error
                };
            }

            // Unlike the null and generic branches, Duplicate and NotFound show their dialog
            // whatever config.ShowErrors says.
            if (model?.SearchResponseType == ConcealedCarryPermitSearchResponseType.Duplicate)
            {
                if (referenceId != null)
                {
                    // Deletion uses RequestConfig.Background rather than the caller's config. Its
                    // bool result is not checked, so the dialog and the return follow whether or
                    // not it succeeded.
                    await concealedCarryPermitService.Delete(RequestConfig.Background, referenceId.Value);
                }
                
                // A null referenceId gives the title "Invalid Status", and a set one gives "Permit
                // Removed".
                var errorTitleInvalidPermitAnotherIndividual =
                    referenceId == null ?  "Invalid Status" : "Permit Removed";

                await DialogService.ShowError(referenceId == null ? 
                    $"This Permit has an invalid Status. {ConcealedCarryPermitConstants.ContactSupport}" : 
                    $"This Permit's status is now invalid and has been removed. {ConcealedCarryPermitConstants.ContactSupport}", 
                    errorTitleInvalidPermitAnotherIndividual);

                return new ProvisionResponse<ConcealedCarryPermitModel>
                {
                    Response = model.SearchResponseType
                };
            }

            // Follows the same delete-then-dialog pattern as Duplicate. With a referenceId, the
            // message comes from ConcealedCarryPermitConstants.NotFound instead of the inline
            // text.
            if (model?.SearchResponseType == ConcealedCarryPermitSearchResponseType.NotFound)
            {
                if (referenceId != null)
                {
                    await concealedCarryPermitService.Delete(RequestConfig.Background, referenceId.Value);
                }

                var errorTitleNotFound =
                    referenceId == null ? "Not Found" : "Permit Removed";

                await DialogService.ShowError(referenceId == null
                        ? $"Your Permit could not be found. {ConcealedCarryPermitConstants.ContactSupport}"
                        : ConcealedCarryPermitConstants.NotFound, errorTitleNotFound);

                return new ProvisionResponse<ConcealedCarryPermitModel>
                {
                    Response = model.SearchResponseType
                };
            }

            // Catches every remaining type except Found. The server's SearchResponseMessage is
            // shown when it is non-empty; otherwise the generic communication message is used.
            if (model?.SearchResponseType != ConcealedCarryPermitSearchResponseType.Found)
            {
                if (config.ShowErrors)
                {
                    await DialogService.ShowError(
                        !string.IsNullOrEmpty(model.SearchResponseMessage) ? model.SearchResponseMessage : "There was an error communicating with the server.",
                        "Oops");
                    
                }
                
                return new ProvisionResponse<ConcealedCarryPermitModel>
                {
                    Response = model.SearchResponseType
                };
            }

            // Response is not set here and keeps its default of Found, so only this path returns a
            // non-null Result.
            return new ProvisionResponse<ConcealedCarryPermitModel>
            {
                Result = model
            };
        }

        public bool IsLoading
        {
            get => isLoading;
            set
            {
                isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
                OnPropertyChanged(nameof(IsContentReady));
            }
        }
        public bool HasErrors
        {
            get => hasErrors;
            set
            {
                hasErrors = value;
                OnPropertyChanged(nameof(HasErrors));
                OnPropertyChanged(nameof(IsContentReady));
            }
        } 

        public string EmptyMessage
        {
            get => emptyMessage;
            set
            {
                emptyMessage = value;
                OnPropertyChanged(nameof(EmptyMessage));
            }
        }

        /// <summary>
        /// True only when neither flag is set; for example, IsLoading false with HasErrors true
        /// gives false.
        /// </summary>
        public bool IsContentReady => !IsLoading && !HasErrors;
    }

    /// <summary>
    /// Response defaults to Found, so a response that sets only Result reads as success. Error
    /// paths set Response and leave Result at its default.
    /// </summary>
    public class ProvisionResponse<T>
    {
        public T Result { get; set; }

        public ConcealedCarryPermitSearchResponseType Response { get; set; } = ConcealedCarryPermitSearchResponseType.Found;
    }
}
