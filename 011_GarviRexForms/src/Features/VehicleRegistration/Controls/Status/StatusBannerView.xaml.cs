/*
 * Code-behind for a Frame-based banner that exposes Title and Text as bindable properties.
 * InitializeComponent loads the XAML layout. Subclasses turn it into specific status banners by
 * setting Title, image.Source and BackgroundColor in their constructors.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using GarviRex.Forms.Helpers;
using GarviRex.Forms.Resource.Helpers;

namespace GarviRex.Forms.Features.VehicleRegistration.Controls.Status
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class StatusBannerView : Frame
  {
    #region Bindable Properties

    /// <summary>
    /// No propertyChanged callback is registered for Title or Text, so setting them only stores the
    /// value. Subclasses such as BaseStatusBannerView compute Text themselves.
    /// </summary>
    public static readonly BindableProperty TitleProperty = BindableProperty.Create(
      nameof(Title),
      typeof(string),
      typeof(StatusBannerView),
      default(string),
      BindingMode.TwoWay);

    public static readonly BindableProperty TextProperty = BindableProperty.Create(
      nameof(Text),
      typeof(string),
      typeof(StatusBannerView),
      default(string),
      BindingMode.TwoWay);

    #endregion

    #region Public Properties

    public string Title
    {
      get { return (string)GetValue(TitleProperty); }
      set { SetValue(TitleProperty, value); }
    }

    public string Text
    {
      get { return (string)GetValue(TextProperty); }
      set { SetValue(TextProperty, value); }
    }

    #endregion

    public StatusBannerView()
    {
      // This must run before image is used. Subclass constructors set image.Source, and they run
      // after this base constructor, so the element already exists.
      InitializeComponent();
    }
  }
}
