/*
 * Tells the Android autofill framework that the current autofill context is finished, so the
 * autofill service can offer to save the entered values. It does nothing below API 26 or when the
 * current activity is not an AppCompatActivity.
 */
using Android.Content;
using Android.OS;
using Android.Views.Autofill;
using Java.Lang;
using GarviRex.Forms.Effects;
using System;
using Xamarin.Essentials;
using Console = System.Console;

namespace GarviRex.Droid.Effects
{
    public class AutofillManager : ICrossAutofillManager
    {
        public void Commit()
        {
            if ((int)Android.OS.Build.VERSION.SdkInt >= (int)BuildVersionCodes.O)
            {
                if (Platform.CurrentActivity is AndroidX.AppCompat.App.AppCompatActivity formsActivity)
                {
                    // Looked up from the current activity on each call rather than cached.
                    var manager = formsActivity.GetSystemService(Class.FromType(typeof(Android.Views.Autofill.AutofillManager))) as Android.Views.Autofill.AutofillManager;

                    manager.Commit();
                }
            }
        }
    }
}
