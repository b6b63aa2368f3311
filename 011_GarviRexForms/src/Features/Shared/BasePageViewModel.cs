using System.Threading.Tasks;

namespace GarviRex.Forms.Features.Shared
{
    /// <summary>
    /// View model of a BasePage. The page calls Initialize the first time it appears and
    /// OnReturning each later time; the hooks do nothing unless overridden.
    /// </summary>
    public abstract class BasePageViewModel : BaseViewModel, IBasePageViewModel
    {
        public bool IsInitialized { get; set; }

        /// <summary>
        /// IsInitialized is set before OnInitialize runs, so a second appearing while it is still
        /// running does not start it again.
        /// </summary>
        public virtual async Task Initialize()
        {
            IsInitialized = true;
            await OnInitialize();
        }

        public virtual Task OnInitialize() => Task.CompletedTask;

        public virtual Task OnReturning() => Task.CompletedTask;

        public virtual Task OnDisappearing() => Task.CompletedTask;

        public virtual Task OnAppBackground() => Task.CompletedTask;

        public virtual Task OnAppForeground() => Task.CompletedTask;
    }
}
