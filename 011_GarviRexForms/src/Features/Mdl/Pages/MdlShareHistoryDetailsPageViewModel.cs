/*
 * Shows one share-log entry and lets the user delete it after confirming. Model must be set before
 * DeleteCommand runs, since the deletion reads Model.Id; after a confirmed deletion the page is
 * popped with Deleted left true.
 */
using System;
using System.Windows.Input;
using GarviRex.Forms.Features.Mdl.Domain;
using GarviRex.Forms.Features.Mdl.Models;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Extensions;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.ObjectModel;

namespace GarviRex.Forms.Features.Mdl.Pages
{
    public class MdlShareHistoryDetailsPageViewModel : BasePageViewModel
    {
        private MdlShareHistoryItemModel model;
        private readonly IMdlShareLogRepository mdlShareLogRepository;

        public bool Deleted { get; set; }
        public ICommand DeleteCommand { get; set; }

        public MdlShareHistoryDetailsPageViewModel(IMdlShareLogRepository mdlShareLogRepository)
        {
            this.mdlShareLogRepository = mdlShareLogRepository;
            // AsyncCommand lets the confirm dialog and repository call be awaited from a bound
            // command.
            DeleteCommand = new AsyncCommand(Delete);
        }

        private async Task Delete()
        {
            var result = await DialogService.ShowConfirm("Delete Share Log?", "Are you sure you want to delete this log? It can not be undone.", "Delete", "Cancel", null);

            // Choosing Cancel returns false, leaving the log and page untouched.
            if (result)
            {
                // Set before the repository call, so Deleted reads true even if DeleteById throws.
                Deleted = true;
                await mdlShareLogRepository.DeleteById(Model.Id);
                await Navigation.PopPageSafely();
            }
        }

        public MdlShareHistoryItemModel Model
        {
            get { return model; }
            // Raises the change notice so views bound to Model refresh.
            set { model = value; OnPropertyChanged(nameof(Model)); }
        }
    }
}
