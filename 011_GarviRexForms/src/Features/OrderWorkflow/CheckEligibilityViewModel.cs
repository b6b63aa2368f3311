/*
 * Checks whether the user may place a renewal or duplicate order and, when the check passes, opens
 * the matching order page as a modal. Without a license it only offers to go to the add-license
 * page. Otherwise it calls GetRenewalEligibility with IsDuplicate, decides the outcome through
 * IsEligible, and then either navigates or shows an error and logs the case. Subclasses supply the
 * texts, IsDuplicate, NextPage and the success and failure hooks. The IsChecking and CanProcess
 * flags drive whether each command can run.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Compatibility;
using GarviRex.Common.Unified.Features.Renewals;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.Duplicate;
using GarviRex.Forms.Features.Renewal;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.OrderWorkflow
{
    public class CheckEligibilityViewModel : BaseViewModel
    {
        /// <summary>
        /// Shared with subclasses; every eligibility request in this class goes through it.
        /// </summary>
        protected readonly IService<IApiClient> api;
        private bool canProcess;
        private bool isNotEligible;
        private bool isChecking;
        private RenewalEligibilityContract eligibilityResult;

        public CheckEligibilityViewModel(IService<IApiClient> api)
        {
            this.api = api;
            
            // Commands must exist before any flag setter runs, because IsChecking and CanProcess
            // call ChangeCanExecute on them.
            CheckEligibilityCommand = new Command(async () => await ExecuteCheckEligibility(),
                                            () => { return !CanProcess && CanCheckEligibility && !IsChecking; });
            ProcessCommand = new Command(async () => await ExecuteProcess(), () => { return CanProcess; });
            CloseCommand = new Command(ExecuteCloseCommand);
        }
        
        public bool IsChecking
        {
            get { return isChecking;}
            set
            {
                isChecking = value;
                OnPropertyChanged();
                CheckEligibilityCommand.ChangeCanExecute();
            }
        }

        public bool IsNotEligible
        {
            get { return isNotEligible; }
            set 
            { 
                isNotEligible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Setting this also refreshes CanCheckEligibility and both commands, so at most one of
        /// checking and processing is offered while no check is running.
        /// </summary>
        public bool CanProcess
        {
            get { return canProcess; }
            set 
            { 
                canProcess = value;
                OnPropertyChanged();
                OnPropertyChanged("CanCheckEligibility");
                ProcessCommand.ChangeCanExecute();
                CheckEligibilityCommand.ChangeCanExecute();
            }
        }

        public bool CanCheckEligibility
        {
            get { return !CanProcess; }
        }

        public RenewalEligibilityContract EligibilityResult 
        { 
            get { return eligibilityResult; }
            set 
            { 
                eligibilityResult = value;
                OnPropertyChanged();
            }
        }

        public virtual string Title
        {
            get { return ""; }
        }

        public virtual string  EligibilityRequirements
        {
            get { return ""; }
        }

        public virtual string CheckButtonText
        {
            get { return ""; }
        }

        /// <summary>
        /// Placed before the add-license question; the default empty text leaves that question
        /// starting with a space.
        /// </summary>
        protected virtual string LicenseRequiredText 
        {
            get { return ""; }
        }

        /// <summary>
        /// Only its runtime type is read, to choose which page ExecuteProcess opens.
        /// </summary>
        protected virtual ProcessOrderPage NextPage { get; }

        protected virtual Task OnEligibilitySuccess(RenewalEligibilityContract eligibilityResult)
        {
            return Task.CompletedTask;
        }

        protected virtual void OnEligibilityFailure()
        {
        }

        protected virtual bool IsDuplicate
        {
            get { return false; }
        }

        /// <summary>
        /// Eligible only when there are no errors and the result says IsEligible; a null response
        /// or null Result fails, because the lifted comparisons give false.
        /// </summary>
        protected virtual bool IsEligible(ValidatedQueryResult<RenewalEligibilityContract> eligibility)
        {
            return eligibility?.HasErrors == false &&  eligibility?.Result?.IsEligible == true;
        }

        #region Commands

        public Command CheckEligibilityCommand { get; }
        private async Task ExecuteCheckEligibility()
        {
            if (App.LicenseState == null)
            {
                if (await DialogService.ShowConfirm("License Required", LicenseRequiredText + " Would you like to add your license now?", "Yes", "No"))
                {
                    MessagingCenter.Send(App.MessageCenterSubscriber, "NavigateToAddLicensePage");
                }
                return;
            }

            // Raising IsChecking first and clearing CanProcess disables both commands while the
            // request runs.
            IsChecking = true;
            IsNotEligible = false;
            CanProcess = false;
            App.Logger.Log("Renewals|Duplicates - Checking " + (IsDuplicate ? "Duplicate" : "Renewal") + " Eligibility");

            var eligibility = await api.Execute(x => x.GetRenewalEligibility(IsDuplicate), true, true, "Oops");

            if (IsEligible(eligibility))
            {
                await OnEligibilitySuccess(eligibility.Result);

                // CanProcess stays true after navigation, so ProcessCommand can reopen the page
                // without another check.
                CanProcess = true;
                // Writes the field directly, so no change notice is raised; ExecuteProcess still
                // reads the new value through the property.
                eligibilityResult = eligibility.Result;
                await ExecuteProcess();
            }
            else
            {
                OnEligibilityFailure();
                IsNotEligible = true;
                
                // Uses the server's message when a result came back, else a generic text.
                DialogService.ShowError(eligibility?.Result?.ErrorMessage ?? "Unable to check eligibility status. Please try again later.", "Not Eligible");
                
                // Logs only when no result arrived, since a result with a message was already
                // shown to the user.
                if (eligibility?.Result == null)
                {
                    // A new dictionary holding the metadata with a User entry, so the error
                    // entries below go only into this copy.
                    Dictionary<string, string> logData = new
                        Dictionary<string, string>(DeviceInfo.Metadata
                            .AddOrInitialize("User", App.CurrentUserState?.EmailAddress));
                    if (eligibility?.HasErrors == true)
                    {
                        foreach (ValidationError e in eligibility.Errors)
                        {
                            // A later validation error with the same property name or a repeated
                            // metadata key replaces the earlier value.
                            logData[e.PropertyName] = e.ErrorMessage;
                        }
                    }
                    
                    App.Logger.LogError("Renewals|Duplicates - Renewal Eligibility returned null", logData);
                }
            }
            
            // On success CanProcess is still true, so the check command stays disabled; on failure
            // it becomes available again.
            IsChecking = false;
        }

        public Command ProcessCommand { get; }
        private async Task ExecuteProcess()
        {
            // Compares exact types: a NextPage of any other type, including a subclass of
            // AddRenewalPage, leads to DuplicateOrderPage. A freshly resolved page is pushed, not
            // NextPage itself.
            if(NextPage.GetType() == typeof(AddRenewalPage))
            {
                await Navigation.PushModalAsync(App.Resolve<AddRenewalPage>().Initialize(EligibilityResult), false);
            }
            else
            {
                await Navigation.PushModalAsync(App.Resolve<DuplicateOrderPage>().Initialize(EligibilityResult), false);    
            }
        }

        public Command CloseCommand { get; }
        private void ExecuteCloseCommand()
        {
            // Sends the message with this view model as the sender; the class takes no further
            // action itself.
            MessagingCenter.Send<BaseViewModel>(this, "CloseRenewalModals");
        }

        #endregion
    }
}
