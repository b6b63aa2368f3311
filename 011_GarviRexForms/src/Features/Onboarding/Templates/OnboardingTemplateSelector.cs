/*
 * Chooses which DataTemplate renders an onboarding step. It reads the step's template kind from an
 * OnboardingCollectionItem and returns the matching template property. Each property has to be
 * assigned before rendering, because an unassigned one yields null for its kind.
 */
using System;
using GarviRex.Forms.Features.Onboarding.Models;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Onboarding.Templates
{
    public class OnboardingTemplateSelector : DataTemplateSelector
    {
        public DataTemplate RealIdTemplate { get; set; }

        public DataTemplate CameraTemplate { get; set; }

        public DataTemplate LocationTemplate { get; set; }

        public DataTemplate BluetoothTemplate { get; set; }

        public DataTemplate ComingSoonTemplate { get; set; }

        public DataTemplate MdlWelcomeTemplate { get; set; }

        public DataTemplate FacialMatchTemplate { get; set; } 

        public DataTemplate MdlDownloadTemplate { get; set; } 

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item == null) throw new Exception("Onboarding Template Type must be provided");
            // Anything that is not an OnboardingCollectionItem, like null above, is rejected with
            // an exception rather than falling back to a default template.
            if (!(item is OnboardingCollectionItem type))
                throw new Exception("Onboarding Template Type must be provided");

            // Welcome and Download map to the Mdl-prefixed properties; a kind with no arm here
            // throws ArgumentOutOfRangeException.
            return type.DataTemplate switch
            {
                OnboardingTemplates.RealId => RealIdTemplate,
                OnboardingTemplates.Camera => CameraTemplate,
                OnboardingTemplates.Location => LocationTemplate,
                OnboardingTemplates.Bluetooth => BluetoothTemplate,
                OnboardingTemplates.Welcome => MdlWelcomeTemplate,
                OnboardingTemplates.ComingSoon => ComingSoonTemplate,
                OnboardingTemplates.FacialMatch => FacialMatchTemplate,
                OnboardingTemplates.Download => MdlDownloadTemplate,
                _ => throw new ArgumentOutOfRangeException()
            };
        }
    }
}
