using System.Threading.Tasks;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Mdl.Obsolete
{
    /// <summary>
    /// Content of a tab, told when its tab is shown and hidden.
    /// </summary>
    public class TabContentView : ContentView
    {
        public virtual Task OnAppearing() => Task.CompletedTask;

        public virtual Task OnDisappearing() => Task.CompletedTask;
    }
}
