/*
 * Hosts the payment web form and restyles it by injecting a jQuery script whenever the page
 * appears and on each navigation event. The script removes the cancel and payment-method controls,
 * greys the cancel buttons and makes the zip field numeric. Narrower screens also get extra width
 * and tooltip adjustments. The view model is bound in the constructor and its Url is set through
 * `Initialize`.
 */
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Helpers;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.OrderWorkflow
{
    public partial class ProcessPaymentPage : ContentPage
    {
        public ProcessPaymentPage(ProcessPaymentViewModel viewModel)
        {
            InitializeComponent();   
            // The view model navigates through this page's Navigation, so it must be assigned
            // before any command runs.
            viewModel.Navigation = this.Navigation;
            BindingContext = viewModel;   
        }
        /// <summary>
        /// The loading indicator is hidden only after the first script evaluation finishes or
        /// fails.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            webview.Navigating += Webview_Navigating;
            webview.Navigated += Webview_Navigated;
            await EvaluateJavascript();
            DialogService.HideLoading();
        }
        /// <summary>
        /// Removing the handlers here keeps them from being attached twice when the page appears
        /// again.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            webview.Navigating -= Webview_Navigating;
            webview.Navigated -= Webview_Navigated;
        }
        async void Webview_Navigated(object sender, WebNavigatedEventArgs e)
        {
            await EvaluateJavascript();
        }
        async void Webview_Navigating(object sender, WebNavigatingEventArgs e)
        {
            await EvaluateJavascript();
        }
        /// <summary>
        /// Casts BindingContext, so it relies on the constructor having bound a
        /// ProcessPaymentViewModel. Returns the page so creation and setup can be chained.
        /// </summary>
        public ProcessPaymentPage Initialize(string url)
        {
            ((ProcessPaymentViewModel)this.BindingContext).Url = url;
            return this;
        }

        private async Task EvaluateJavascript()
        {
            try { 
            // Screens wider than 450 get the base script; narrower ones also widen the expiry
            // field and shift the CVV tooltip.
            var jsString =
                App.ScreenWidth > 450 ? "$(function(){$('#id_cancel_payment,#id_goto_payment_method').remove();$('#id_cancel_yes,#id_cancel').css('background-color','#737373');$('#ssl_avs_zip').attr('type','number');});" :
                                        "$(function(){$('#id_cancel_payment,#id_goto_payment_method').remove();$('#id_cancel_yes,#id_cancel').css('background-color','#737373');$('#ssl_avs_zip').attr('type','number');$('#ssl_exp_date').css('min-width', '247px');$('#cvv_tooltip').css('left', '-136px');});";
            await webview.EvaluateJavaScriptAsync(jsString);
            }
            catch(Exception ex)
            {
                var metadata = DeviceInfo.Metadata.Current("ProcessPaymentPage", "EvaluateJavascript");
                if (GarviRex.Forms.Configuration.App.CurrentUserState?.EmailAddress != null)
                    metadata.Add("User", GarviRex.Forms.Configuration.App.CurrentUserState.EmailAddress);
                App.Logger.LogException(ex, metadata);
            }
        }
    }
}
