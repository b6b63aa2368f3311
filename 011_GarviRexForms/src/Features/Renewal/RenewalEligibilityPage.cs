/*
 * A page reached by URI navigation that reuses the shared eligibility-check screen and starts the
 * renewal eligibility check as soon as it is initialized.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GarviRex.Forms.AppLinks;
using GarviRex.Forms.Features.OrderWorkflow;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Renewal
{
    public class RenewalEligibilityPage : CheckEligibilityPage, IUriNavigatablePage
    {
        public RenewalEligibilityPage(RenewalEligibilityViewModel viewModel) : base(viewModel)
        {
        }

        public Page Page => this;

        /// <summary>
        /// Parameters are ignored, and the command is fired without awaiting its work, so the
        /// returned task is already complete.
        /// </summary>
        public Task Initialize(Dictionary<string, string> parameters = null)
        {
            ((RenewalEligibilityViewModel) BindingContext).CheckEligibilityCommand.Execute(null);
            return Task.CompletedTask;
        }
    }
}
