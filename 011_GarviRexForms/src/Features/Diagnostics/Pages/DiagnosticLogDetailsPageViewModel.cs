/*
 * Builds the rows for a diagnostic log detail page from the log item held in Model, so Model must
 * be set before OnInitialize runs. With no Model it shows an error dialog and leaves Items as it
 * was. Otherwise label rows marked true alternate with value rows marked false, and the raw
 * details text is appended as further value rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Forms.Features.Diagnostics.ViewModels;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Helpers;

namespace GarviRex.Forms.Features.Diagnostics.Pages
{
    public class DiagnosticLogDetailsPageViewModel : BasePageViewModel
    {
        #region Backing Fields

        private DiagnosticLogItemViewModel model;
        private System.Collections.ObjectModel.ObservableCollection<DiagnosticDetailsItemViewModel> items;

        #endregion


        #region Properties

        public DiagnosticLogItemViewModel Model
        {
            get => model;
            set
            {
                model = value;
                OnPropertyChanged("Model");
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<DiagnosticDetailsItemViewModel> Items
        {
            get => items;
            set
            {
                items = value;
                OnPropertyChanged("Items");
            }
        }
        #endregion
        #region override methods

        public override async Task OnInitialize()
        {
            if (Model == null)
            {
                await DialogService.ShowError("This log could not be found. Please return to the list page and try again", "Error", "Close", null, false);
                return;
            }
			
            var items = new List<DiagnosticDetailsItemViewModel>() 
            { 
                new DiagnosticDetailsItemViewModel("Type", true),
                new DiagnosticDetailsItemViewModel(Model.Type, false),
                new DiagnosticDetailsItemViewModel("Occurred Date", true),
                new DiagnosticDetailsItemViewModel(Model.OccuredDate, false),
                new DiagnosticDetailsItemViewModel("Occurred Time", true),
                new DiagnosticDetailsItemViewModel(Model.OccuredTime, false),
                new DiagnosticDetailsItemViewModel("Summary", true),
                new DiagnosticDetailsItemViewModel(Model.Summary, false),
                new DiagnosticDetailsItemViewModel("Full Diagnostic Log", true) ,
            };

            // The '[' characters are removed by Split, and each piece becomes its own row: "a[b"
            // gives "a" and "b", and a leading '[' yields an empty first row. Null Details is
            // treated as empty text, which still gives one blank row.
            items.AddRange((Model.Source.Details ?? string.Empty).Split('[').Select(x => new DiagnosticDetailsItemViewModel(x, false)));

            // Replacing the whole collection raises a single Items change instead of one per added
            // row.
            Items = new System.Collections.ObjectModel.ObservableCollection<DiagnosticDetailsItemViewModel>(items);
        }

        #endregion
    }
}
