/*
 * XAML code-behind for an onboarding item view typed with RealIdViewModel.
 */
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Onboarding.Views
{
    public partial class RealIdView : OnboardingItemView<ViewModels.RealIdViewModel>
    {
        public RealIdView()
        {
            // Builds the XAML layout; named controls stay null until this runs.
            InitializeComponent();
        }
    }
}
