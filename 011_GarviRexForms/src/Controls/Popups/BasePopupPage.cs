/*
 * Base type for the app's popup pages, adding nothing to PopupPage.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Popups
{
    public class BasePopupPage : PopupPage
    {
        public BasePopupPage()
        {
        }
    }
}
