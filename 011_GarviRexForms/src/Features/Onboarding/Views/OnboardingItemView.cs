/*
 * Base content view for onboarding pages that holds a view model of type T in a bindable property
 * and forwards next and previous button events to that view model's commands.
 */
using System;
using GarviRex.Forms.Features.Onboarding.ViewModels;
using static GarviRex.Forms.Resource.Helpers.Colors;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Onboarding.Views
{
    public abstract class OnboardingItemView<T> : ContentView
        where T : GarviRex.Forms.Features.Onboarding.ViewModels.IOnboardingItemViewModel
    {
        protected OnboardingItemView() => BackgroundColor = DesignSystem.SeaSalt;

        /// <summary>
        /// The default is null, so the handlers below do nothing until a view model is bound or
        /// assigned.
        /// </summary>
        public static readonly BindableProperty ViewModelProperty = BindableProperty.Create(nameof(ViewModel), typeof(T), typeof(OnboardingItemView<T>), null, BindingMode.OneWay);
        public virtual T ViewModel
        {
            get => (T)GetValue(ViewModelProperty);
            set
            {
                SetValue(ViewModelProperty, value);
            }
        }

        public virtual void OnNextPressed(object sender, EventArgs e)
        {
            var vm = ViewModel;
            // Returns quietly when no view model is set, and the null-conditional skips a missing
            // command; the command always receives a null parameter.
            if (vm == null) return;
            vm.NextCommand?.Execute(null);
        }

        public virtual void OnPreviousPressed(object sender, EventArgs e)
        {
            var vm = ViewModel;
            if (vm == null) return;
            vm.PreviousCommand?.Execute(null);
        }
    }
}
