/*
 * Supports a pull-to-refresh gesture with a settable refreshing flag and its command.
 */
using System.Windows.Input;

namespace GarviRex.Forms.Features.Shared
{
    public interface IPullToRefresh
    {
        bool IsRefreshing { get; set; }
        ICommand PullToRefreshCommand { get; set; }
    }
}
