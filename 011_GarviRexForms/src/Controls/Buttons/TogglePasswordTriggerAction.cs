/*
 * Trigger action that switches an image button between two icon sources and flips a HidePassword
 * flag on each invocation, raising PropertyChanged so bindings see the new flag value.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Buttons
{
    public class TogglePasswordTriggerAction : TriggerAction<ImageButton>, INotifyPropertyChanged
    {
        public string ShowIcon => "ic_eye";

        public string HideIcon => "ic_eye_hide";

        private bool hidePassword = true;
        public bool HidePassword
        {
            get { return hidePassword; }
            set
            {
                if (hidePassword != value)
                {
                    hidePassword = value;
                    this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(HidePassword)));
                }
            }
        }

        protected override void Invoke(ImageButton sender)
        {
            // The icon is picked from the state before flipping: while HidePassword is true the
            // button gets ShowIcon, then the flag becomes false.
            sender.Source = HidePassword ? ShowIcon : HideIcon;

            HidePassword = !HidePassword;
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
