using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.PlatformServices;
using Xamarin.Forms;

namespace GarviRex.Forms.Features
{
    /// <summary>
    /// Base for the app's pages. The dashboard calls the tab hooks when its tabs change; while the
    /// page is shown, screenshots are blocked or allowed as IsScreenshotBlocked says.
    /// </summary>
    public class BaseContentPage : ContentPage, IStatusBarPage
    {
        public static readonly BindableProperty IsScreenshotBlockedProperty = BindableProperty.Create(
            nameof(IsScreenshotBlocked), typeof(bool), typeof(BaseContentPage), true,
            propertyChanged: (bindable, oldValue, newValue) => ((BaseContentPage)bindable).ApplyScreenshotSetting());

        private bool isShown;

        public bool IsScreenshotBlocked
        {
            get => (bool)GetValue(IsScreenshotBlockedProperty);
            set => SetValue(IsScreenshotBlockedProperty, value);
        }

        /// <summary>
        /// Pages that show licence data return true, so they are left when the licence is removed.
        /// </summary>
        public virtual bool LicenseRequired => false;

        public virtual bool IsStatusBarHidden => false;

        public virtual Task OnTabAppearing() => Task.CompletedTask;

        public virtual Task OnTabDisappearing() => Task.CompletedTask;

        /// <summary>
        /// Called on the selected tab's page after the user has logged in again or entered the PIN.
        /// </summary>
        public virtual void OnResumedAfterAuth()
        {
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            isShown = true;
            ApplyScreenshotSetting();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            isShown = false;
        }

        private void ApplyScreenshotSetting()
        {
            if (!isShown)
            {
                return;
            }

            var screenshotService = App.Resolve<IScreenshotService>();
            if (IsScreenshotBlocked)
            {
                screenshotService.Block();
            }
            else
            {
                screenshotService.Allow();
            }
        }
    }
}
