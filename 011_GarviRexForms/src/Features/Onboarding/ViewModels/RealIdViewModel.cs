/*
 * Real ID information step, completed only when the app's license details say the license is a
 * Real ID.
 */
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;

namespace GarviRex.Forms.Features.Onboarding.ViewModels
{
    public class RealIdViewModel : OnboardingItemViewModel
    {
        public override Task<bool> IsCompleted()
        {
            if (App.LicenseDetailsState == null) return Task.FromResult(false);

            // IsRealID is a nullable flag; missing details, null and false all count as not done,
            // so the step is shown.
            return App.LicenseDetailsState.IsRealID switch
            {
                null => Task.FromResult(false),
                false => Task.FromResult(false),
                true => Task.FromResult(true)
            };
        }

        /// <summary>
        /// Next behaves as Close: it calls OnCancel, which sends the previous message instead of
        /// advancing.
        /// </summary>
        public override async Task OnNextCommand()
        {
            await OnCancel();
        }

        public override string Title { get; set; } = "What is a Real ID?";

        public override string Description { get; set; } =
            @"Lorem ipsum dolor sit amet, consectetur adipiscing elit. Maecenas ullamcorper nunc arcu, vitae lacinia dolor accumsan id. Mauris porta erat non tincidunt dapibus. Curabitur feugiat turpis sit amet velit varius, in pretium ex aliquet. Sed lectus est, ultrices ut varius eu, fringilla eu elit. Maecenas bibendum tristique purus, vel fermentum dolor sodales non.";

        public override string ImageSource { get; set; } = "";

        public override string NextText { get; set; } = "";

        public override string PreviousText { get; set; } = "Close";
    }
}
