using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Shared;

public abstract class RefreshPageViewModel : BaseViewModel
{
    protected RefreshPageViewModel()
    {
        // Command invokes Execute with no parameter, so refreshes never take an argument.
        RefreshCommand = new Command(Execute);
    }
        
    public ICommand RefreshCommand { get; }
        
    private bool isRefreshing;
    public bool IsRefreshing
    {
        get => isRefreshing;
        set
        {
            isRefreshing = value;
            OnPropertyChanged(nameof(IsRefreshing));
        }
    }

    protected abstract Task ExecuteRefreshCommand();

    /// <summary>
    /// The IsRefreshing check drops a refresh started while one is running. If
    /// ExecuteRefreshCommand throws, IsRefreshing is still reset so later refreshes run.
    /// </summary>
    private async void Execute()
    {
        if (IsRefreshing)
        {
            return;
        }

        IsRefreshing = true;
        try
        {
            await ExecuteRefreshCommand();
        }
        catch (System.Exception ex)
        {
            // A failed refresh keeps the current data; the user can pull again.
            GarviRex.Forms.Configuration.App.Logger.LogException(ex);
        }
        finally
        {
            IsRefreshing = false;
        }
    }
}
