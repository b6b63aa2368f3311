/*
 * Onboarding step whose completion follows a feature flag.
 */
using System.Threading.Tasks;
using GarviRex.Forms.Features.FeatureManagement;
using GarviRex.Common.Unified.Features.FeatureManagement;

namespace GarviRex.Forms.Features.Onboarding.ViewModels
{
    public class MdlComingSoonViewModel : OnboardingItemViewModel
    {
        private readonly IFeatureProvider featureProvider;

        public MdlComingSoonViewModel(IFeatureProvider featureProvider)
        {
            this.featureProvider = featureProvider;
        }

        public override Task<bool> IsCompleted()
        {
            // When s24CustomMdl is enabled the step reports done and navigation passes over it;
            // when disabled it is shown.
            return featureProvider.IsEnabled(FeatureFlagType.s24CustomMdl);
        }
    }
}
