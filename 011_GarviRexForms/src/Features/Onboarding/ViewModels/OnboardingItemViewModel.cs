/*
 * Base for each onboarding step's view model. It holds the texts shown on the step and turns Next
 * and Previous taps into MessagingCenter messages, so a step moves the flow without holding a
 * reference to the page. Subclasses supply IsCompleted, which the page uses to decide whether to
 * skip the step.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Helpers;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Onboarding.ViewModels
{
    public abstract class OnboardingItemViewModel : BaseViewModel, IOnboardingItemViewModel
    {
        public abstract Task<bool> IsCompleted();

        public virtual string NextText { get; set; } = "Next";

        public virtual string PreviousText { get; set; } = "Cancel";

        protected OnboardingItemViewModel()
        {
            // The commands wrap the virtual methods, so a subclass override is what runs when the
            // button is tapped.
            NextCommand = new AsyncCommand(OnNextCommand);
            PreviousCommand = new AsyncCommand(OnPreviousCommand);
        }

        public ICommand NextCommand { get; set; }

        public ICommand PreviousCommand { get; set; }

        public virtual string Title { get; set; }

        public virtual string Description { get; set; }

        public virtual string ImageSource { get; set; }

        public virtual Task OnAppearing()
        {
            return Task.CompletedTask;
        }

        public virtual Task OnAppForeground()
        {
            return Task.CompletedTask;
        }

        public virtual Task OnNextCommand()
        {
            MessagingCenter.Send(App.MessageCenterSubscriber, "OnboardingNext");
            return Task.CompletedTask;
        }

        public virtual Task OnPreviousCommand()
        {
            MessagingCenter.Send(App.MessageCenterSubscriber, "OnboardingPrevious");
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sends the same message as OnPreviousCommand, not a separate cancel message.
        /// </summary>
        public virtual Task OnCancel()
        {
            MessagingCenter.Send(App.MessageCenterSubscriber, "OnboardingPrevious");
            return Task.CompletedTask;
        }
    }
}
