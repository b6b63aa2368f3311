/*
 * Facial match onboarding step. It runs a face scan through the FaceTec manager and, after a
 * successful session, downloads the mDL before asking the page to advance. Whether the step is
 * already done comes from a server status call. IsLoading is shared by both commands, so a running
 * scan or download can't be started twice or left by going back.
 */
using System;
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.FaceTec.Constants;
using GarviRex.Forms.Features.FaceTec.Models;
using GarviRex.Forms.Features.FaceTec.Services;
using GarviRex.Forms.Features.Mdl.Services;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using GarviRex.Common.Unified.Compatibility;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Onboarding.ViewModels
{
    public class FacialMatchViewModel : OnboardingItemViewModel
    {
        private readonly ApiService apiService;
        private readonly IFaceTecManager faceTecManager;
        private readonly IMdlDownloadService mdlDownloadService;

        public FacialMatchViewModel(
            ApiService apiService,
            IFaceTecManager faceTecManager,
            IMdlDownloadService mdlDownloadService)
        {
            this.apiService = apiService;
            this.faceTecManager = faceTecManager;
            this.mdlDownloadService = mdlDownloadService;
        }

        public override string Title { get; set; } = "Facial Match";

        public override string Description { get; set; } =
            @"Lorem ipsum dolor sit amet, consectetur adipiscing elit. Maecenas ullamcorper nunc arcu, vitae lacinia dolor accumsan id. Mauris porta erat non tincidunt dapibus. Curabitur feugiat turpis sit amet velit varius, in pretium ex aliquet. Sed lectus est, ultrices ut varius eu, fringilla eu elit. Maecenas bibendum tristique purus, vel fermentum dolor sodales non.";

        public override string ImageSource { get; set; } = "facial_match";

        public override string NextText { get; set; } = "Begin";

        public override async Task<bool> IsCompleted()
        {
            // A null response counts as not completed, so navigation stops on this step instead of
            // skipping it.
            var status = await apiService.Execute<CommandResultBase<bool>>(x => x.GetFacialMatchStatus(), true, true, "Oops");

            if (status == null) return false;

            return status.Result;
        }

        public override async Task OnNextCommand()
        {
            // Guards against a second tap starting another scan while one is running.
            if (IsLoading) return;

            IsLoading = true;

            var faceTecResult = await faceTecManager.FacialMatch3D2DAsync();

            // Cleared here because every outcome below either shows a dialog or returns; it is set
            // again only for the download.
            IsLoading = false;

            if (faceTecResult == null)
            {
                await DialogService.ShowError("There was an issue with your facial match, please try again");
                return;
            }

            if (faceTecResult.HasErrors)
            {
                await DialogService.ShowErrors(faceTecResult.Errors);
                return;
            }

            // A canceled scan returns quietly, leaving the user on this step with no error.
            if (faceTecResult.Result.Status.IsCanceledStatus())
            {
                return;
            }

            // Any other status that is not a successful completion is reported as a failure.
            if (faceTecResult.Result.Status != FaceTecScanSessionStatus.SessionCompletedSuccessfully)
            {
                await DialogService.ShowError("Facial Match failed");
                return;
            }

            // A failed download is only logged; the finally block still advances onboarding either
            // way.
            try
            {
                IsLoading = true;
                await mdlDownloadService.Download();
            }
            catch (Exception e)
            {
                App.Logger.Log(e.Message);
            }
            finally
            {
                IsLoading = false;
                MessagingCenter.Send(App.MessageCenterSubscriber, "OnboardingNext");
            }
        }

        public override Task OnPreviousCommand()
        {
            // Going back is ignored while a scan or download is running.
            if (IsLoading) return Task.CompletedTask;

            return base.OnPreviousCommand();
        }
    }
}
