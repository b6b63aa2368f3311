/*
 * Extends the status banner with a LastChecked time. Each change to it rewrites the banner's Text
 * as a "Last Updated:" phrase built by RelativeTime.TimeAgo.
 */
using System;
using Xamarin.Forms;

using GarviRex.Forms.Helpers;

namespace GarviRex.Forms.Features.VehicleRegistration.Controls.Status
{
  public class BaseStatusBannerView : StatusBannerView
  {
    /// <summary>
    /// It is TwoWay by default, so a binding on LastChecked can also write values back to its
    /// source.
    /// </summary>
    public static readonly BindableProperty LastCheckedProperty = BindableProperty.Create(
      propertyName: "LastChecked",
      returnType: typeof(DateTimeOffset?),
      declaringType: typeof(BaseStatusBannerView),
      defaultValue: default(DateTimeOffset?),
      defaultBindingMode: BindingMode.TwoWay,
      propertyChanged: (bindable, oldValue, newValue) => LastCheckedPropertyChanged(bindable, oldValue, newValue)
    );

    public DateTimeOffset? LastChecked
    {
      get { return (DateTimeOffset?)GetValue(LastCheckedProperty); }
      set { SetValue(LastCheckedProperty, value); }
    }

    /// <summary>
    /// The new value goes through ToString and TryParse. A null or unparsable value fails the parse
    /// and leaves Text unchanged, so clearing LastChecked keeps the previous text.
    /// </summary>
    private static void LastCheckedPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
      var control = bindable as BaseStatusBannerView;
      if (control != null)
      {
        if (DateTimeOffset.TryParse(newValue?.ToString(), out DateTimeOffset date))
        {
          control.Text = $"Last Updated: {RelativeTime.TimeAgo(date, false)}";
        }
      }
    }
  }
}
