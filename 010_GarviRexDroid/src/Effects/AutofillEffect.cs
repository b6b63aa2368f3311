/*
 * Opts an Android EditText into the system autofill service and sets its hint from the shared
 * Forms AutofillEffect attached to the same element. Nothing happens below API 26, where the
 * autofill framework is absent, or on controls that are not an EditText.
 */
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using GarviRex.Forms.Effects;
using Xamarin.Forms.Platform.Android;

namespace GarviRex.Droid.Effects
{
    public class AutofillEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            // The Forms effect instance is read for its Type; without one, the control is left
            // unchanged.
            var effect = Element.Effects.FirstOrDefault(e => e is Forms.Effects.AutofillEffect) as Forms.Effects.AutofillEffect;

            if (effect != null && (int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.O)
            {
                if (Control is EditText editText)
                {
                    editText.ImportantForAutofill = ImportantForAutofill.Yes;

                    // None clears the hints, and a Type with no case here leaves the hints as they
                    // were.
                    switch (effect.Type)
                    {
                        case AutofillContentType.None:
                            editText.SetAutofillHints(null);
                            break;
                        case AutofillContentType.Username:
                            editText.SetAutofillHints(new[] { "username" });
                            break;
                        case AutofillContentType.Password:
                            editText.SetAutofillHints(new[] { "password" });
                            break;
                    }
                }
            }
        }

        protected override void OnDetached()
        {
            // Returns the view to default autofill importance and clears the hints set on attach.
            if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.O)
            {
                if (Control is EditText editText)
                {
                    editText.ImportantForAutofill = ImportantForAutofill.Auto;
                    editText.SetAutofillHints(null);
                }
            }
        }
    }
}
