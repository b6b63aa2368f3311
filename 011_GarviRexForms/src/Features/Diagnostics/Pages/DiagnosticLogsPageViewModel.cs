/*
 * Lists stored credential log entries on a diagnostics page, lets the user open, delete or clear
 * them, and exposes the app-wide diagnostic logging switch. OnInitialize runs Refresh, which reads
 * the shared App.DiagnosticLogs state, loads entries from the repository only when logging is on,
 * and finishes every normal return through SetError to hide the loading indicator and set the
 * error state. Delete and Clear change the visible Items before calling the repository, and
 * exceptions from either are logged rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.CredentialLogs.Domain;
using GarviRex.Forms.Features.Diagnostics.ViewModels;
using GarviRex.Forms.Features.Mdl.Models;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Helpers;
using Serilog;
using Xamarin.CommunityToolkit.ObjectModel;

namespace GarviRex.Forms.Features.Diagnostics.Pages
{
    public class DiagnosticLogsPageViewModel : BasePageViewModel
    {
        private bool enableLogs;
        private bool isRefreshing;
        private readonly ICredentialLogRepository credentialLogRepository;
        private DiagnosticLogItemViewModel selectedItem;
        private ObservableCollection<DiagnosticLogItemViewModel> items = new ObservableCollection<DiagnosticLogItemViewModel>();

        public DiagnosticLogsPageViewModel(ICredentialLogRepository credentialLogRepository)
        {
            this.credentialLogRepository = credentialLogRepository;
            // With multiple executions disallowed, each command cannot start again while its
            // previous run is still awaiting, so repeated taps do not overlap.
            this.ClearCommand = new AsyncCommand(this.Clear, allowsMultipleExecutions: false);
            this.DeleteCommand = new AsyncCommand<DiagnosticLogItemViewModel>(this.Delete, allowsMultipleExecutions: false);
            this.RefreshCommand = new AsyncCommand(this.Refresh, allowsMultipleExecutions: false);
            this.SelectedCommand = new AsyncCommand(this.Selected, allowsMultipleExecutions: false);
        }

        public ICommand ClearCommand { get; }

        public ICommand DeleteCommand { get; }

        public ICommand RefreshCommand { get; }

        public ICommand SelectedCommand { get; }

        public DiagnosticLogItemViewModel SelectedItem
        {
            get => this.selectedItem;
            set
            {
                if (object.Equals(value, this.selectedItem))
                    return;

                this.selectedItem = value;

                this.OnPropertyChanged(nameof(this.SelectedItem));
            }
        }

        public bool EnableLogs
        {
            get => this.enableLogs;
            set
            {
                if (value == this.enableLogs)
                    return;
                // A missing state is replaced with a new LoggingState, and the whole object is
                // assigned back so the switch is stored in the shared app state, not only in this
                // view model.
                var currentState = App.DiagnosticLogs ?? new LoggingState();
                currentState.FullDiagnostics = value;
                App.DiagnosticLogs = currentState;
                this.enableLogs = value;

                this.OnPropertyChanged(nameof(this.EnableLogs));
            }
        }

        public bool IsRefreshing
        {
            get => this.isRefreshing;
            set
            {
                if (value == this.isRefreshing)
                    return;

                this.isRefreshing = value;

                this.OnPropertyChanged(nameof(this.IsRefreshing));
            }
        }

        public ObservableCollection<DiagnosticLogItemViewModel> Items
        {
            get => this.items;
            set
            {
                if (object.Equals(value, this.items))
                    return;

                this.items = value;

                this.OnPropertyChanged(nameof(this.Items));
            }
        }

        public override async Task OnInitialize()
        {
            await this.Refresh();

        }

        public override Task OnReturning()
        {
            // The SelectedItem setter ignores equal values, so resetting to null on return lets
            // the same entry be selected again and raise a change.
            this.SelectedItem = null;

            return base.OnReturning();
        }

        private async Task Selected()
        {
            if (this.SelectedItem is null)
                return;

            // The details page gets a new item view model built from the entry's Source alone,
            // without this page's delete callback.
            await this.Navigation.PushAsync(new DiagnosticLogDetailsPage(new DiagnosticLogDetailsPageViewModel
            {
                Model = new DiagnosticLogItemViewModel(this.SelectedItem.Source)
            }));
        }

        private async Task Delete(DiagnosticLogItemViewModel item)
        {
            try
            {
                // The entry leaves the list before the repository delete runs, so a failed delete
                // is logged while the entry stays hidden until the next Refresh.
                this.Items.Remove(item);

                await this.credentialLogRepository.Delete(item.Source);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Delete item");
            }
        }

        private async Task Clear()
        {
            try
            {
                // Cancelling the confirmation returns before anything is removed from the list or
                // the repository.
                var result =
                    await DialogService.ShowConfirm("Clear Logs",
                        "Are you sure you want to clear your logs?", "Clear");

                if (!result)
                    return;

                this.Items.Clear();
                await this.credentialLogRepository.Clear();
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Delete item");
            }
        }

        private async Task Refresh()
        {
            DialogService.ShowLoading();

            var settings = App.DiagnosticLogs ?? new LoggingState();
            if (settings is null)
            {
                SetError(true, "Error Loading");
                return;
            }
            // Assigning through the property means that when the stored flag differs from the
            // field, the same value is written back to App.DiagnosticLogs.
            this.EnableLogs = settings.FullDiagnostics;

            // When logging is off, the repository is not read and Items keeps whatever it held
            // before.
            if (!this.EnableLogs)
            {
                SetError(true, "Diagnostic Logging is currently disabled");
                return;
            }

            var results = await this.credentialLogRepository!.GetCollection();

            // An empty result also leaves the previous Items in place and only shows the message.
            if (!results.Any())
            {
                SetError(true, "Nothing Found");
                return;
            }

            SetError(false, "");



            // Replacing the whole collection raises one Items change; each entry receives Delete
            // as its callback so removal from a row goes through the same path as DeleteCommand.
            this.Items = new ObservableCollection<DiagnosticLogItemViewModel>(results
                .Select(x => new DiagnosticLogItemViewModel(x, this.Delete))
                .ToArray());
        }

        private void SetError(bool error, string message = "")
        {
               DialogService.HideLoading();
            // Writing the field and raising the change directly skips the setter's equality guard,
            // so IsRefreshing always notifies and a pull-to-refresh spinner stops.
            this.isRefreshing = false;
            this.OnPropertyChanged(nameof(this.IsRefreshing));
            this.HasErrors = error;
            this.ErrorMessage = message;
        }
    }
}
