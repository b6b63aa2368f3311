/*
 * Drives the onboarding step that downloads the mDL. Next runs IMdlDownloadService.Download; on
 * success it advances onboarding through a messaging center message, and otherwise it shows an
 * error dialog.
 */
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.Mdl.Services;
using GarviRex.Forms.Features.Onboarding.ViewModels;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Helpers;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Mdl.ViewModels;

/// <summary>
/// Onboarding item for provisioning an mDL to the wallet.
/// </summary>
public class MdlDownloadViewModel : OnboardingItemViewModel
{
    private readonly IMdlDownloadService mdlDownloadService;

    public MdlDownloadViewModel(IMdlDownloadService mdlDownloadService)
    {
        this.mdlDownloadService = mdlDownloadService;
    }

    public override string Title { get; set; }
    public override string Description { get; set; }
    public override string ImageSource { get; set; }

    public override async Task OnNextCommand()
    {
        // IsLoading blocks repeated taps, and Previous, while a download is in progress.
        if (IsLoading)
        {
            return;
        }

        IsLoading = true;

        var serviceResult = await mdlDownloadService.Download();

        IsLoading = false;

        // Only a result of true counts as success; an error result falls through to the dialog
        // branch.
        if (serviceResult.Result == true)
        {
            MessagingCenter.Send(App.MessageCenterSubscriber, "OnboardingNext");
        }
        else
        {
            await DialogService.ShowError("There was an error downloading your mDL. Please contact support if this issue persists", "Oops", "Close");
        }
    }

    public override Task OnPreviousCommand()
    {
        if (IsLoading)
        {
            return Task.CompletedTask;
        }

        return base.OnPreviousCommand();
    }

    public override Task<bool> IsCompleted()
    {
        // The step counts as done once App.LicenseMdl is set, which Download does after a
        // successful provisioning.
        return Task.FromResult(App.LicenseMdl != null);
    }
}
