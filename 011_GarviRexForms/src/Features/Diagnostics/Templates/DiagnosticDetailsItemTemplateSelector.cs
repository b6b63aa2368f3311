/*
 * Chooses a row template for diagnostic details: items flagged as titles get TitleTemplate, and
 * other detail items get PropertyTemplate.
 */
using GarviRex.Forms.Features.Diagnostics.ViewModels;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Diagnostics.Templates
{
    public class DiagnosticDetailsItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate TitleTemplate { get; set; }
        public DataTemplate PropertyTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Items of any other type get no template (null).
            if (!(item is DiagnosticDetailsItemViewModel viewModel)) return null;

            return viewModel.IsTitle ? TitleTemplate : PropertyTemplate;
        }
    }
}
