/*
 * Chooses an item template for wildlife data: tag credentials get the tag template, a true boolean
 * or a revoked entity gets the revoked template, and anything else gets the valid template.
 */
using GarviRex.Common.Unified.Features.Wildlife;

using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Templates
{
    public class WildlifeRevokedTemplateSelector : DataTemplateSelector
    {
        public DataTemplate TagTemplate { get; set; }

        public DataTemplate RevokedTemplate { get; set; }

        public DataTemplate ValidTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var template = ValidTemplate;

            // The first matching check wins, and a false boolean, null or any other type keeps the
            // valid default.
            if (item is WildlifeCredentialDto wildlifeCredential && wildlifeCredential.Type == WildlifeCredentialType.Tag)
            {
                template = TagTemplate;
            }

            else if (item is bool revoked && revoked)
            {
                template = RevokedTemplate;
            }
            else if (item is WildlifeEntityDto entity && entity.IsRevoked)
            {
                template = RevokedTemplate;
            }

            return template;
        }
    }
}
