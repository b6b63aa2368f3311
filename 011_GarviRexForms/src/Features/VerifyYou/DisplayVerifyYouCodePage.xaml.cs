using System.Collections.Generic;
using System.Threading.Tasks;
using GarviRex.Forms.AppLinks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.VerifyYou
{
    /// <summary>
    /// Remote Verify opened from a link: a "token" parameter is checked at once, otherwise the
    /// holder types the verifier's code.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DisplayVerifyYouCodePage : BaseContentPage, IUriNavigatablePage
    {
        public DisplayVerifyYouCodePage()
        {
            InitializeComponent();
        }

        public Page Page => this;

        public override bool LicenseRequired => true;

        public Task Initialize(Dictionary<string, string> parameters = null) => verifyYouRemoteView.Initialize(parameters);
    }
}
