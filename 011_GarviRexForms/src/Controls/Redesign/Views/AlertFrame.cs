/*
 * Gives alert messages a flat, rounded, padded frame and recolours it from the bindable Type, both
 * when the frame is built and on every later change.
 */
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Redesign.Views
{
    /// <summary>
    /// A rounded frame whose background follows its AlertType: green for Success, yellow for
    /// Warning, red for Danger, sky blue for Info and Question.
    /// </summary>
    public class AlertFrame : Frame
    {
        public static readonly BindableProperty TypeProperty = BindableProperty.Create(nameof(Type), typeof(AlertType), typeof(AlertFrame), AlertType.Success,
            propertyChanged: (bindable, oldValue, newValue) => ((AlertFrame)bindable).OnTypeChanged());

        public AlertFrame()
        {
            HasShadow = false;
            CornerRadius = 8;
            Padding = new Thickness(12, 10);
            // The change callback does not fire for the default Success, so without this call a
            // frame that never sets Type would keep no green background.
            OnTypeChanged();
        }

        public AlertType Type
        {
            get => (AlertType)GetValue(TypeProperty);
            set => SetValue(TypeProperty, value);
        }

        /// <summary>
        /// Any AlertType value not listed falls to green. Because the constructor calls this, a
        /// subclass override runs before the subclass's own constructor body.
        /// </summary>
        protected virtual void OnTypeChanged()
        {
            BackgroundColor = Type switch
            {
                AlertType.Warning => Colors.Redesign.YellowLight,
                AlertType.Danger => Colors.Redesign.RedLight,
                AlertType.Info => Colors.Redesign.SkyBlueLight,
                AlertType.Question => Colors.Redesign.SkyBlueLight,
                _ => Colors.Redesign.GreenLight,
            };
        }
    }
}
