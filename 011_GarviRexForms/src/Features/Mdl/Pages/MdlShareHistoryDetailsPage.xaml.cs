/*
 * Code-behind for a compiled XAML page that takes its view model through the constructor and
 * passes it to BasePage.
 */
using GarviRex.Forms.Features.Shared;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.Mdl.Pages;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class MdlShareHistoryDetailsPage : BasePage
{
    public MdlShareHistoryDetailsPage(MdlShareHistoryDetailsPageViewModel vm) : base(vm)
    {
        // Builds the page's XAML-defined controls, after the BasePage constructor has already
        // received the view model.
        InitializeComponent();
    }
}
