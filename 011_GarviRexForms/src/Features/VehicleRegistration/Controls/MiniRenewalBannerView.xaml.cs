/*
 * A Frame-based banner that exposes an eligibility flag, a title and body text as bindable
 * properties, with each CLR wrapper reading and writing the matching static BindableProperty. A
 * press handler plays a short fade on the inner body, but only while the banner is eligible.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.VehicleRegistration.Controls
{
    public partial class MiniRenewalBannerView : Frame
    {
        /// <summary>
        /// Registered two-way, so a value set on the control flows back to a bound source.
        /// </summary>
        public static readonly BindableProperty IsEligibleProperty = BindableProperty.Create(
            "IsEligible", typeof(bool), typeof(MiniRenewalBannerView), null, BindingMode.TwoWay);

        public static readonly BindableProperty TitleProperty = BindableProperty.Create(
            "Title", typeof(string), typeof(MiniRenewalBannerView), default(string), BindingMode.TwoWay);

        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            "Text", typeof(string), typeof(MiniRenewalBannerView), default(string), BindingMode.TwoWay);

        public MiniRenewalBannerView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Acts on the sender rather than this and returns early if the sender is not this banner
        /// type. Awaiting both fades in turn dims the body to half opacity over 100 ms, then
        /// restores it, about 200 ms in all.
        /// </summary>
        private async void OnPressed(object sender, EventArgs e)
        {
            if (!(sender is MiniRenewalBannerView control))
                return;

            if (control.IsEligible)
            {
                await control.vwBody.FadeTo(0.5, 100);
                await control.vwBody.FadeTo(1, 100);
            }
        }

        /// <summary>
        /// Reads and writes go through the bindable store, so bindings and direct sets share one
        /// value.
        /// </summary>
        public bool IsEligible
        {
            get => (bool)GetValue(IsEligibleProperty);
            set => SetValue(IsEligibleProperty, value);
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
    }
}
