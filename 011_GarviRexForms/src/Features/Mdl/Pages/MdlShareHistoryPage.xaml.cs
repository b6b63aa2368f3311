/*
 * Page that passes its injected view model to the base page and swallows hardware back presses.
 */
using GarviRex.Forms.Features.Shared;

namespace GarviRex.Forms.Features.Mdl.Pages;

public partial class MdlShareHistoryPage : BasePage
{
    public MdlShareHistoryPage(MdlShareHistoryPageViewModel vm)
        : base(vm)
    {
        InitializeComponent();
    }

    protected override bool OnBackButtonPressed()
    {
        // Returning true reports the back press as handled, so the page stays open.
        return true;
    }
}
