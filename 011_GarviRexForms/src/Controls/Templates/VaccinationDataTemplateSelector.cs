/*
 * Uses the small template for health-card view models marked as popups and the large template
 * otherwise.
 */
using GarviRex.Forms.Features.HealthCard;

using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Templates
{
    public class VaccinationDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate LargeTemplate { get; set; }
        public DataTemplate SmallTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Items must be SmartHealthCardViewModel; any other type throws an invalid cast.
            return ((SmartHealthCardViewModel)item).IsPopup ? SmallTemplate : LargeTemplate;
        }
    }
}
