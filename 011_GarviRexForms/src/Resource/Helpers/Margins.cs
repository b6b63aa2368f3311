/*
 * Margin computed once at first use: top is minus 85% of page height.
 */
using Xamarin.Forms;

namespace GarviRex.Forms.Resource.Helpers
{
    public static class Margins
    {
        public static Thickness RenewalModal = new Thickness(0, -(Application.Current.MainPage.Height * 0.85), 0, -20);
    }
}
