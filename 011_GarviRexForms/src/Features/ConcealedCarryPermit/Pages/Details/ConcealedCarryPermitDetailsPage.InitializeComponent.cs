/*
 * Builds the permit details page in code: a pull-to-refresh scroll view with alerts, a spinner and
 * content whose front and back sections swap as the bound switch toggles IsFrontSelected.
 */
using GarviRex.Forms.Controls.Redesign.Views;
using Xamarin.CommunityToolkit.Converters;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.ConcealedCarryPermit.Pages.Details
{
  public partial class ConcealedCarryPermitDetailsPage
  {
    private ScrollView ScrollViewContainer;
    private StackLayout ContentView;
    private Label EmptyMessageLabel;
    private AlertView ConnectionAlertView;
    private AlertView PermitStatusAlertView;

    private void InitializeComponent()
    {
      var refreshView = new RefreshView();
      refreshView.SetBinding(RefreshView.IsRefreshingProperty, nameof(ConcealedCarryPermitDetailsPageViewModel.IsRefreshing));
      refreshView.SetBinding(RefreshView.CommandProperty, nameof(ConcealedCarryPermitDetailsPageViewModel.RefreshCommand));

      ScrollViewContainer = new ScrollView();

      var rootLayout = new StackLayout();

      ConnectionAlertView = new AlertView { IsVisible = false };
      rootLayout.Children.Add(ConnectionAlertView);

      EmptyMessageLabel = new Label { IsVisible = false };
      rootLayout.Children.Add(EmptyMessageLabel);

      var activityIndicator = new ActivityIndicator();
      activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(ConcealedCarryPermitDetailsPageViewModel.IsRefreshing));
      rootLayout.Children.Add(activityIndicator);

      ContentView = new StackLayout();
      ContentView.SetBinding(VisualElement.IsVisibleProperty, nameof(ConcealedCarryPermitDetailsPageViewModel.IsContentReady));

      var frontView = new StackLayout();
      frontView.SetBinding(VisualElement.IsVisibleProperty, nameof(ConcealedCarryPermitDetailsPageViewModel.IsFrontSelected));
      frontView.Children.Add(CreateBoundLabel("ConcealedCarryPermit.PermitNumber"));

      var photoImage = new Image();
      photoImage.SetBinding(Image.SourceProperty, nameof(ConcealedCarryPermitDetailsPageViewModel.PhotoSource));
      frontView.Children.Add(photoImage);

      frontView.Children.Add(CreateBoundLabel("ConcealedCarryPermit.IssueDateFormatted"));
      frontView.Children.Add(CreateBoundLabel("ConcealedCarryPermit.DriversLicenseNumber"));
      frontView.Children.Add(CreateBoundLabel("ConcealedCarryPermit.FullName"));
      frontView.Children.Add(CreateBoundLabel("ConcealedCarryPermit.Street"));
      frontView.Children.Add(CreateBoundLabel("ConcealedCarryPermit.CityStateZip"));
      frontView.Children.Add(CreateBoundLabel("ConcealedCarryPermit.ExpirationDateFormatted"));
      frontView.Children.Add(CreateBoundLabel("ConcealedCarryPermit.PermitType"));
      ContentView.Children.Add(frontView);

      var backView = new StackLayout();
      backView.SetBinding(VisualElement.IsVisibleProperty, nameof(ConcealedCarryPermitDetailsPageViewModel.IsFrontSelected), converter: new InvertedBoolConverter());
      backView.Children.Add(CreateBoundLabel("ConcealedCarryPermit.DateOfBirthFormatted"));
      backView.Children.Add(CreateBoundLabel("ConcealedCarryPermit.Height"));
      backView.Children.Add(CreateBoundLabel("ConcealedCarryPermit.Weight"));
      backView.Children.Add(CreateBoundLabel("ConcealedCarryPermit.HairColor"));
      backView.Children.Add(CreateBoundLabel("ConcealedCarryPermit.EyeColor"));
      backView.Children.Add(CreateBoundLabel("ConcealedCarryPermit.Sex"));
      ContentView.Children.Add(backView);

      var sideSwitch = new Switch();
      sideSwitch.SetBinding(Switch.IsToggledProperty, nameof(ConcealedCarryPermitDetailsPageViewModel.IsFrontSelected));
      ContentView.Children.Add(sideSwitch);

      PermitStatusAlertView = new AlertView();
      PermitStatusAlertView.SetBinding(AlertView.TypeProperty, nameof(ConcealedCarryPermitDetailsPageViewModel.PermitStatusType));
      PermitStatusAlertView.SetBinding(AlertView.TitleProperty, nameof(ConcealedCarryPermitDetailsPageViewModel.PermitStatusTitle));
      PermitStatusAlertView.SetBinding(AlertView.MessageProperty, nameof(ConcealedCarryPermitDetailsPageViewModel.PermitStatusMessage));
      ContentView.Children.Add(PermitStatusAlertView);

      var verifyButton = new Button { Text = "Verify" };
      verifyButton.SetBinding(Button.CommandProperty, nameof(ConcealedCarryPermitDetailsPageViewModel.VerifyCommand));
      ContentView.Children.Add(verifyButton);

      var renewalButton = new Button { Text = "Renew" };
      renewalButton.SetBinding(Button.CommandProperty, nameof(ConcealedCarryPermitDetailsPageViewModel.RenewalCommand));
      ContentView.Children.Add(renewalButton);

      var removeButton = new Button { Text = "Remove" };
      removeButton.SetBinding(Button.CommandProperty, nameof(ConcealedCarryPermitDetailsPageViewModel.RemoveCommand));
      ContentView.Children.Add(removeButton);

      rootLayout.Children.Add(ContentView);

      ScrollViewContainer.Content = rootLayout;
      refreshView.Content = ScrollViewContainer;

      Content = refreshView;
    }

    /// <summary>
    /// The path is resolved against the binding context, so "ConcealedCarryPermit.Sex" reads Sex
    /// from the view model's ConcealedCarryPermit.
    /// </summary>
    private static Label CreateBoundLabel(string path)
    {
      var label = new Label();
      label.SetBinding(Label.TextProperty, path);
      return label;
    }
  }
}
