/*
 * Wraps one vaccine record as a bindable row for a health card list. The constructor copies and
 * formats the record's fields once, and each settable property raises a change notification
 * through the base view model. The Has flags let a view hide lines whose text is null or empty.
 */
using System;
using GarviRex.Common.Unified.Features.HealthCards;
using GarviRex.Forms.Configuration;

namespace GarviRex.Forms.Features.HealthCard
{
    public class ImmunizationViewModel : BaseViewModel
    {
        private bool hasLotNumber;
        private string name;
        private string lotNumber;
        private string nameDate;
        private string location;
        private string occurrenceDate;
        private int index;
        private int fontSize;

        public ImmunizationViewModel(VaccineDto dto, int index)
        {
            Name = dto.Name;
            HasLotNumber = !string.IsNullOrEmpty(dto.LotNumber);
            // Formatted even when the lot number is empty, which gives just "Lot #", so
            // HasLotNumber decides whether the view shows it.
            LotNumber = $"Lot #{dto.LotNumber}";
            NameDate = string.Format($"{dto.Name}, " + $"{dto.Date}");
            OccurrenceDate = dto.Date;
            Location = dto.Location;
            Index = index;

            // Heights under 570 get 10, heights from 570 to 599 get 12, and 600 or more get 14; a
            // height of 580 gives 12.
            FontSize = App.ScreenHeight < 600 ? App.ScreenHeight < 570 ? 10 : 12 : 14;
        }

        public int Index { get => index; set { index = value; OnPropertyChanged("Index"); } }
        public int FontSize { get => fontSize; set { fontSize = value; OnPropertyChanged("FontSize"); } }
        public string NameDate { get => nameDate; set { nameDate = value; OnPropertyChanged("NameDate"); } }
        public string LotNumber { get => lotNumber; set { lotNumber = value; OnPropertyChanged("LotNumber"); } }
        public string Name { get => name; set { name = value; OnPropertyChanged("Name"); } }
        public bool HasLotNumber { get => hasLotNumber; set { hasLotNumber = value; OnPropertyChanged("HasLotNumber"); } }
        /// <summary>
        /// Recomputed from Name on each read and raises no notification of its own.
        /// </summary>
        public bool HasName => !string.IsNullOrEmpty(Name);
        public string OccurrenceDate { get => occurrenceDate; set { occurrenceDate = value; OnPropertyChanged("OccurrenceDate"); } }
        public string Location { get => location; set { location = value; OnPropertyChanged("Location"); } }
        public bool HasOccurrenceDate => !string.IsNullOrEmpty(OccurrenceDate);
        public bool HasLocation => !string.IsNullOrEmpty(Location);
    }
}
