using System.Collections.Generic;
using System.Threading.Tasks;
using GarviRex.Forms.AppLinks;
using GarviRex.Forms.Configuration;

using Refit;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.WildLife
{
    public partial class WildLifePage : BaseContentPage, IUriNavigatablePage
    {
        public Page Page => this;

        /// <summary>
        /// The wildlife link carries no parameters; the card is shown when the page appears.
        /// </summary>
        public Task Initialize(Dictionary<string, string> parameters = null) => Task.CompletedTask;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ((WildLifePageViewModel)BindingContext).Refresh();
        }
    }
}
