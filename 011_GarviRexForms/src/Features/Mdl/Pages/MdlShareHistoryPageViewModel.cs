/*
 * Backs a page that lists recorded share logs, newest first, and lets the user open, delete or
 * clear them. Refresh loads every log from the repository and maps each one to an item model,
 * turning its stored JSON into a list of approved items. Selecting an item pushes a details page
 * and reloads the list only if that page reports a deletion. Delete and Clear ask for
 * confirmation, change the bound list first and then the repository. IsLoading is shared by these
 * paths and also drives the app-wide loading dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using GarviRex.Forms.Cache;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.Mdl.Domain;
using GarviRex.Forms.Features.Mdl.Models;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Helpers;
using Newtonsoft.Json;
using Serilog;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Mdl.Pages
{

    public class MdlShareHistoryPageViewModel : BasePageViewModel
    {
        private bool isRefreshing;

        private Thickness titleViewMargin;

        private MdlShareHistoryItemModel selectedItem;

        private ObservableCollection<MdlShareHistoryItemModel> items;

        private readonly IMdlShareLogRepository mdlShareLogRepository;

        private bool isLoading;

        public MdlShareHistoryPageViewModel(IMdlShareLogRepository mdlShareLogRepository)
        {
            this.mdlShareLogRepository = mdlShareLogRepository;
            CloseCommand = new AsyncCommand(Close);
            ClearCommand = new AsyncCommand(Clear);
            RefreshCommand = new AsyncCommand(Refresh);
            SelectedCommand = new AsyncCommand(Selected);
            DeleteCommand = new AsyncCommand<MdlShareHistoryItemModel>(Delete);
            // Android uses the app margin as is; other platforms keep its top, right and bottom
            // but set the left edge to -16.
            TitleViewMargin = Device.RuntimePlatform == "Android"
                ? App.TitleViewMargin
                : new Thickness(-16, App.TitleViewMargin.Top, App.TitleViewMargin.Right, App.TitleViewMargin.Bottom);
        }

        public bool IsLoading
        {
            get => isLoading;
            // Every assignment shows or hides the loading dialog, even when the value has not
            // changed.
            set
            {
                isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
                if (isLoading)
                {
                    DialogService.ShowLoading();
                }
                else
                {
                    DialogService.HideLoading();
                }
            }
        }

        public ICommand CloseCommand { get; }

        public ICommand ClearCommand { get; }

        public ICommand DeleteCommand { get; }

        public ICommand RefreshCommand { get; }

        public ICommand SelectedCommand { get; }

        public bool IsRefreshing
        {
            get => isRefreshing;
            set
            {
                isRefreshing = value;
                OnPropertyChanged(nameof(IsRefreshing));
            }
        }

        public Thickness TitleViewMargin
        {
            get => titleViewMargin;
            set
            {
                titleViewMargin = value;
                OnPropertyChanged(nameof(TitleViewMargin));
            }
        }

        public MdlShareHistoryItemModel SelectedItem
        {
            get => selectedItem;
            set
            {
                selectedItem = value;
                OnPropertyChanged(nameof(SelectedItem));
            }
        }

        public ObservableCollection<MdlShareHistoryItemModel> Items
        {
            get => items;
            set
            {
                items = value;
                OnPropertyChanged(nameof(Items));
            }
        }

        /// <summary>
        /// The list is first filled when the page initializes, by the same path used for
        /// pull-to-refresh.
        /// </summary>
        public override async Task OnInitialize()
        {
            await Refresh();
        }

        public override Task OnReturning()
        {
            // Clears the selection each time the user navigates back to this page.
            SelectedItem = null;
            return base.OnReturning();
        }

        private async Task Refresh()
        {
            IsLoading = true;
            var shareLogs = await this.mdlShareLogRepository.GetCollection();
            IsLoading = false;
            // An empty result still replaces Items with an empty collection, so rows from an
            // earlier load do not remain on screen.
            if (!shareLogs.Any())
            {
                ErrorMessage = "No shares recorded";
                Items = new ObservableCollection<MdlShareHistoryItemModel>();
                return;
            }

            // Select is lazy, so the JSON is only deserialized when the ObservableCollection
            // constructor enumerates it. If logs occurred at 10:00 and 12:00, the 12:00 one is
            // listed first.
            var sharesCollection = shareLogs
                .Select(
                    x => new MdlShareHistoryItemModel()
                    {
                        Id = x.Id,
                        Reader = x.Verifier,
                        Occurred = x.Occured,
                        TransactionType = x.TransactionType,
                        ApprovedItems =
                            JsonConvert.DeserializeObject<List<MdlApprovedItemModel>>(x.SharedPropertiesJson)
                    });
            Items = new ObservableCollection<MdlShareHistoryItemModel>(
                sharesCollection.OrderByDescending(x => x.Occurred));
        }

        private async Task Selected()
        {
            if (SelectedItem == null)
            {
                return;
            }

            // The details view model gets a repository resolved from the app container and
            // receives the selected item as its Model.
            var page = new MdlShareHistoryDetailsPage(new MdlShareHistoryDetailsPageViewModel(App.Resolve<IMdlShareLogRepository>()){Model = SelectedItem});
            // The handler is attached before the push and reads the details view model's Deleted
            // flag when that page goes away. The list reloads only when that flag is true.
            page.Disappearing += async (sender, args) =>
            {
                if ((page.ViewModel as MdlShareHistoryDetailsPageViewModel)?.Deleted == true)
                {
                    await Refresh();
                }
            };
            await Navigation.PushAsync(page);
        }

        private async Task Clear()
        {
            try
            {
                // Returns without changing anything if the user cancels.
                if (!await DialogService.ShowConfirm("Clear Logs", "Are you sure you want to clear your logs?", "Clear", "Cancel"))
                {
                    return;
                }

                // Exceptions from the dialog, the list or the repository are logged here, not
                // rethrown.
                Items.Clear();
                await this.mdlShareLogRepository.Clear();
            }
            catch (Exception e)
            {
                Log.Error(e, "Delete item");
            }
        }

        private async Task Close()
        {
            await Navigation.PopPageSafely();
        }

        private async Task Delete(MdlShareHistoryItemModel item)
        {
            try
            {
                if (!await DialogService.ShowConfirm("Delete Share Log?", "Are you sure you want to delete this log? It can not be undone.", "Delete", "Cancel"))
                {
                    return;
                }

                // The row is removed at once, then deleted by Id and reloaded from the repository.
                // If it was the last log, Refresh then sets the "No shares recorded" message.
                Items.Remove(item);
                await this.mdlShareLogRepository.DeleteById(item.Id);
                await Refresh();
            }
            catch (Exception e)
            {
                Log.Error(e, "Delete item");
            }
        }
    }
}
