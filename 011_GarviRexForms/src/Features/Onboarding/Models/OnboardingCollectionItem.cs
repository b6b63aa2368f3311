/*
 * Pairs an onboarding step's template kind with the view model that drives that step.
 */
using GarviRex.Forms.Features.Onboarding.Templates;
using GarviRex.Forms.Features.Onboarding.ViewModels;

namespace GarviRex.Forms.Features.Onboarding.Models
{
    public class OnboardingCollectionItem
    {
        public OnboardingTemplates DataTemplate { get; set; }

        public IOnboardingItemViewModel ViewModel { get; set; }
    }
}
