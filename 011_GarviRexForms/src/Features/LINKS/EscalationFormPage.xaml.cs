/*
 * Code-behind that binds the page to an injected view model, gives it the page's Navigation,
 * resets the view model's photo fields when the page disappears, and pushes a ChangeEmailPage from
 * a tap handler.
 */
using System;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.Account;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.LINKS
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EscalationFormPage : ContentPage
    {
        EscalationFormPageViewModel vm;
        public EscalationFormPage (EscalationFormPageViewModel viewModel)
		{
			InitializeComponent();

            viewModel.Navigation = Navigation;
            vm = viewModel;
			BindingContext = viewModel;
		}

        protected override void OnDisappearing()
        {
            // The reset runs only when vaccinationRecord has a Source; otherwise the view model's
            // values stay as they are.
            if(vaccinationRecord.Source != null)
            {
                vm.Image = null;
                vm.UploadText = "Take Photo";
                vm.ImageSource = string.Empty;
            }
            base.OnDisappearing();
        }

        async void HandleChangeEmailTapped(object sender, EventArgs e)
        {
            await Navigation.PushAsync(App.Resolve<ChangeEmailPage>());
        }


	}
}
