using GarviRex.Forms.AppLinks;
using GarviRex.Forms.Configuration;

using Refit;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.WildLife
{
    public partial class WildLifePage : BaseContentPage, IUriNavigatablePage
    {
    }
}
