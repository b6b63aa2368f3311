/*
 * Code-behind for a compiled-XAML settings page that takes its view model in the constructor and
 * hands it to BasePage before loading the markup.
 */
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Features.Mdl.Services;
using GarviRex.Forms.Features.Mdl.Pages;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Common.Iso18013.Crypto;
using System.Security.Cryptography;

namespace GarviRex.Forms.Features.Mdl.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MdlSettingsPage : BasePage
    {
        /// <summary>
        /// The base constructor runs with vm before InitializeComponent, so it acts before the XAML
        /// controls exist.
        /// </summary>
        public MdlSettingsPage(MdlSettingsPageViewModel vm) : base(vm)
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
