/*
 * Holds the fee summary and voter-registration choice for a renewal or duplicate order before
 * payment. `Initialize` must be called with a contract first; it fills `Fees`, and
 * `ExecuteProcess` later writes the duplicate flag and voter choice back onto that same contract
 * before opening the address-confirmation modal. Subclasses supply the page text and `NextPage`
 * through the virtual members. `CloseCommand` only broadcasts a message, leaving the closing to
 * whichever subscriber handles it.
 */
using GarviRex.Common.Unified.Features.Renewals;
using GarviRex.Forms.Features.Duplicate;
using GarviRex.Forms.Network;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.OrderWorkflow
{
    public class ProcessOrderViewModel : BaseViewModel
    {
        protected readonly IService<IApiClient> api;
        private RenewalEligibilityContract contract;
        private bool registerToVote;

        public ObservableCollection<FeeListItem> Fees { get; } = new ObservableCollection<FeeListItem>();
        public ProcessOrderViewModel(IService<IApiClient> api)
        {
            this.api = api;
            ProcessCommand = new Command(async () => await ExecuteProcess());
            CloseCommand = new Command(ExecuteCloseCommand);
            ChangeVoterStatusCommand = new Command(ChangeVoterStatus);
        }
        /// <summary>
        /// A null contract returns early, so the previous contract and fee rows stay in place.
        /// Otherwise the rows are rebuilt from scratch, one per non-null fee. For example, with
        /// only LicenseFee and LateFee set, Fees holds four rows: License, Late, the free digital
        /// fee at 0 and the Total.
        /// </summary>
        public void Initialize(RenewalEligibilityContract contract)
        {
            if (contract == null) return;

            this.contract = contract;
            Fees.Clear();
            if (contract.LicenseFee != null)
                Fees.Add(new FeeListItem("License Fee", contract.LicenseFee.Value));
            if (contract.MotorcycleFee != null)
                Fees.Add(new FeeListItem("Motorcycle Fee", contract.MotorcycleFee.Value));
            if (contract.EmergencyFee != null)
                Fees.Add(new FeeListItem("Emergency Fee", contract.EmergencyFee.Value));
            if (contract.CajunFee != null)
                Fees.Add(new FeeListItem("Cajun Fee", contract.CajunFee.Value));
            if (contract.LateFee != null)
                Fees.Add(new FeeListItem("Late Fee", contract.LateFee.Value));
            if (contract.ConvenienceFee != null)
                Fees.Add(new FeeListItem("Convenience Fee", contract.ConvenienceFee.Value));

            Fees.Add(new FeeListItem("GarviRex Digital License Fee", 0m) { IsFree = true });
            // The total row shows contract.Total as given and does not add up the rows above it.
            Fees.Add(new FeeListItem("Total Fees", contract.Total) { IsTotal = true });

        }
        public virtual string Title => "";
        public virtual string CertifyConditions => "";
        public virtual string YouAreEligibleText => "";
        public virtual string ProcessButtonText => "Continue";
        protected virtual bool IsDuplicate => false;
        /// <summary>
        /// `ExecuteProcess` reads only the runtime type of this page, not the page instance itself.
        /// </summary>
        protected virtual ProcessPaymentPage NextPage { get; }
        public RenewalEligibilityContract Contract { get => contract; set => contract = value; }
        public bool RegisterToVote
        {
            get => registerToVote;
            set
            {
                registerToVote = value;
                OnPropertyChanged(nameof(RegisterToVote));
            }
        }


        public Command ChangeVoterStatusCommand { get; }
        void ChangeVoterStatus()
        {
            RegisterToVote = !RegisterToVote;
        }
        public Command ProcessCommand { get; }
        protected virtual async Task ExecuteProcess()
        {
            // The flag comes from whether NextPage is a DuplicatePaymentPage, not from the
            // IsDuplicate property.
            Contract.IsDuplicate = NextPage.GetType() == typeof(DuplicatePaymentPage);
            Contract.RegisterToVote = registerToVote;
            await Navigation.PushModalAsync(new ConfirmAddressPage(new ConfirmAddressPageViewModel(Contract, api)), false);
        }
        public Command CloseCommand { get; }
        void ExecuteCloseCommand()
        {
            // Sent with BaseViewModel as the sender type, so only subscribers registered for that
            // type receive it.
            MessagingCenter.Send<BaseViewModel>(this, "CloseRenewalModals");
        }
    }

}
