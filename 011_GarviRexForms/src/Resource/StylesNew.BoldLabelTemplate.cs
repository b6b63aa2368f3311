/*
 * Builds a control template whose content is a centered label that mirrors the templated control's
 * text, font size and current text color, styled with this dictionary's "Label.Bold" style.
 */
using Xamarin.Forms;

namespace GarviRex.Forms.Resource
{
    public partial class StylesNew : ResourceDictionary
    {
        internal ControlTemplate CreateBoldLabelTemplate()
        {
            // The content method is passed as a factory, so each control using this template gets
            // its own new label.
            return new ControlTemplate(CreateBoldLabelTemplateContent);
        }

        private object CreateBoldLabelTemplateContent()
        {
            var label = new Label
            {
                TextTransform = TextTransform.Default,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Center,
            };

            // These bindings resolve against whichever control the template is applied to.
            label.SetBinding(Label.FontSizeProperty, new Binding("FontSize", source: RelativeBindingSource.TemplatedParent));
            label.SetBinding(Label.TextProperty, new Binding("Text", source: RelativeBindingSource.TemplatedParent));
            label.SetBinding(Label.TextColorProperty, new Binding("CurrentTextColor", source: RelativeBindingSource.TemplatedParent));
            // The indexer throws if "Label.Bold" is not in this dictionary.
            label.Style = (Style)this["Label.Bold"];

            return label;
        }
    }
}
