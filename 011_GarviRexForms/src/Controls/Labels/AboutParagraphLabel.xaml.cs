/*
 * Sets up a XAML-compiled label for about-page paragraphs: a fixed font family, with a larger size
 * on taller screens.
 */
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Labels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutParagraphLabel : Label
    {
        public AboutParagraphLabel()
        {
            InitializeComponent();

            FontFamily = FontHelper.SanFransiscoProRegular;
            // Heights above 812 get 16 and 812 or below gets 14. These run after
            // InitializeComponent, so they override any font set in XAML.
            FontSize = App.ScreenHeight > 812 ? 16 : 14;
        }
    }
}
