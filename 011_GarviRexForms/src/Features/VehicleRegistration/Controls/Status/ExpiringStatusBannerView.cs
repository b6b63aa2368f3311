/*
 * Presets a banner for a registration that is expiring soon, with a yellow background and an
 * exclamation image. It derives Text from ExpirationDate instead of a last-checked time. It
 * derives directly from StatusBannerView, unlike the expired and valid banners, so it has no
 * LastChecked property.
 */
using System;
using Xamarin.Forms;

using GarviRex.Forms.Resource.Helpers;

namespace GarviRex.Forms.Features.VehicleRegistration.Controls.Status
{
  public class ExpiringStatusBannerView : StatusBannerView
  {
    public ExpiringStatusBannerView() : base()
    {
      this.Title = "Expiring Soon";
      this.image.Source = "vrYellowExclamation.png";
      this.BackgroundColor = Colors.Redesign.YellowLight;
    }

    public static readonly BindableProperty ExpirationDateProperty = BindableProperty.Create(
      propertyName: "ExpirationDate",
      returnType: typeof(DateTime?),
      declaringType: typeof(ExpiringStatusBannerView),
      defaultValue: default(DateTime?),
      defaultBindingMode: BindingMode.TwoWay,
      propertyChanged: (bindable, oldValue, newValue) => ExpirationDatePropertyChanged(bindable, oldValue, newValue)
    );

    public DateTime? ExpirationDate
    {
      get { return (DateTime?)GetValue(ExpirationDateProperty); }
      set { SetValue(ExpirationDateProperty, value); }
    }

    /// <summary>
    /// A null or unparsable value fails TryParse and keeps the previous Text, so clearing
    /// ExpirationDate does not clear the sentence.
    /// </summary>
    private static void ExpirationDatePropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
      var control = bindable as ExpiringStatusBannerView;
      if (control != null)
      {
        if (DateTime.TryParse(newValue?.ToString(), out DateTime date))
        {
          // "MMM d, yyyy" gives an abbreviated month name in the current culture, an unpadded day
          // and a four-digit year.
          control.Text = $"Your registration expires on {date.ToString("MMM d, yyyy")}";
        }
      }
    }
  }
}
