/*
 * Links the page to its view model and turns taps on eight filter frames into one selected filter.
 * Each tap handler passes its own frame to UpdateFilters. UpdateFilters resets every frame to
 * black on white, highlights the tapped one and forwards that frame's text to the view model. This
 * keeps the visible selection and the view model's filter in step.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GarviRex.Forms.Resource.Helpers;

namespace GarviRex.Forms.Features.Hotline
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HotlinePage
    {
        /// <summary>
        /// Kept so UpdateFilters can reach the same view model that is set as BindingContext.
        /// </summary>
        private readonly HotlinePageViewModel viewModel;

        public HotlinePage(HotlinePageViewModel viewModel)
        {
            // Must run first, because it creates the named filter frames that the tap handlers and
            // UpdateFilters use.
            InitializeComponent();

            this.viewModel = viewModel;
            // Hands the page's navigation to the view model so it can navigate without a reference
            // to the page.
            viewModel.Navigation = Navigation;
            BindingContext = viewModel;
        }

        private void AllFilter_Tapped(object sender, EventArgs e)
        {
            UpdateFilters(filterAll);
        }

        private void MentalFilter_Tapped(object sender, EventArgs e)
        {
            UpdateFilters(filterMental);
        }

        private void AbuseFilter_Tapped(object sender, EventArgs e)
        {
            UpdateFilters(filterAbuse);
        }

        private void DisasterFilter_Tapped(object sender, EventArgs e)
        {
            UpdateFilters(filterDisaster);
        }

        private void SubstanceFilter_Tapped(object sender, EventArgs e)
        {
            UpdateFilters(filterSubstance);
        }

        private void DornetoFilter_Tapped(object sender, EventArgs e)
        {
            UpdateFilters(filterDorneto);
        }

        private void LocalFilter_Tapped(object sender, EventArgs e)
        {
            UpdateFilters(filterLocal);
        }

        private void OtherFilter_Tapped(object sender, EventArgs e)
        {
            UpdateFilters(filterOther);
        }

        private void UpdateFilters(Controls.Views.FilterFrame frame)
        {
            // All eight frames are reset before the tapped one is highlighted, so only one looks
            // selected. For example, tapping Abuse after Mental turns Mental back to black on
            // white.
            filterAll.TextColor = Color.Black;
            filterAll.BackgroundColor = Color.White;

            filterMental.TextColor = Color.Black;
            filterMental.BackgroundColor = Color.White;

            filterAbuse.TextColor = Color.Black;
            filterAbuse.BackgroundColor = Color.White;

            filterDisaster.TextColor = Color.Black;
            filterDisaster.BackgroundColor = Color.White;

            filterSubstance.TextColor = Color.Black;
            filterSubstance.BackgroundColor = Color.White;

            filterDorneto.TextColor = Color.Black;
            filterDorneto.BackgroundColor = Color.White;

            filterLocal.TextColor = Color.Black;
            filterLocal.BackgroundColor = Color.White;

            filterOther.TextColor = Color.Black;
            filterOther.BackgroundColor = Color.White;

            frame.TextColor = Color.White;
            frame.BackgroundColor = Colors.Redesign.Blue;

            // The frame's displayed Text is what the view model receives as the filter value.
            viewModel.UpdateFilters(frame.Text);
        }
    }
}
