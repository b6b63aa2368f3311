/*
 * Builds an alert in code: an icon label beside a stack that holds the title and message labels,
 * both at font size 14. OnTypeChanged maps the inherited Type to a dynamic resource key for the
 * icon's style, so the icon follows every change of Type and any later replacement of that
 * resource. The constructor calls OnTypeChanged once the icon exists, so the starting Type gets
 * its icon.
 */
using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Redesign.Views
{
    /// <summary>
    /// An AlertFrame holding the type's icon (the Icon.* styles) beside a bold Title and a Message.
    /// </summary>
    public class AlertView : AlertFrame
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(AlertView), default(string));

        public static readonly BindableProperty MessageProperty = BindableProperty.Create(nameof(Message), typeof(string), typeof(AlertView), default(string));

        private readonly Label iconLabel;

        public AlertView()
        {
            iconLabel = new Label { VerticalOptions = LayoutOptions.Start };

            var titleLabel = new Label { FontAttributes = FontAttributes.Bold, FontSize = 14 };
            // Using source: this ties the label to this view's own property, whatever
            // BindingContext a page gives the alert.
            titleLabel.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));

            var messageLabel = new Label { FontSize = 14 };
            messageLabel.SetBinding(Label.TextProperty, new Binding(nameof(Message), source: this));

            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 10,
                Children =
                {
                    iconLabel,
                    new StackLayout
                    {
                        Spacing = 2,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Children = { titleLabel, messageLabel }
                    }
                }
            };
            OnTypeChanged();
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string Message
        {
            get => (string)GetValue(MessageProperty);
            set => SetValue(MessageProperty, value);
        }

        /// <summary>
        /// Success, and any type not listed in the switch, falls through to the check icon.
        /// </summary>
        protected override void OnTypeChanged()
        {
            base.OnTypeChanged();

            // The base constructor runs this before the icon exists.
            iconLabel?.SetDynamicResource(StyleProperty, Type switch
            {
                AlertType.Warning => "Icon.Warning",
                AlertType.Danger => "Icon.Error",
                AlertType.Info => "Icon.Info",
                AlertType.Question => "Icon.Question",
                _ => "Icon.Check",
            });
        }
    }
}
