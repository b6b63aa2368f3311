/*
 * Holds one requested item: key, display title, description, a keep flag and a selection state,
 * each raising a property change notification so bound views update. The constructor builds the
 * displayed title from its arguments and starts every item as selected.
 */
using System;

namespace GarviRex.Forms.Features.Mdl.Pages
{
    public class MdlRequestedItemModel : BaseViewModel
    {

        private bool keep;
        /// <summary>
        /// Like the other setters here, this raises PropertyChanged on every assignment, even when
        /// the value is unchanged.
        /// </summary>
        public bool Keep
        {
            get { return keep; }
            set
            {
                keep = value;
                OnPropertyChanged("Keep");
            }
        }

        private bool isSelected;
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        private string key;
        public string Key
        {
            get { return key; }
            set
            {
                key = value;
                OnPropertyChanged("Key");
            }
        }

        private string title;
        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                OnPropertyChanged("Title");
            }
        }

        private string description;
        public string Description
        {
            get { return description; }
            set
            {
                description = value;
                OnPropertyChanged("Description");
            }
        }

        public MdlRequestedItemModel(string title, string description, bool keep, string key)
        {
            Description = description;
            Keep = keep;
            Key = key;
            // The title is upper-cased, and the suffix is appended when keep is true; for example,
            // "name" with keep true gives "NAME (will keep) ", including the trailing space. A
            // null title throws here.
            Title = title.ToUpper() + (keep ? " (will keep) " : string.Empty);
            // New items start selected.
            IsSelected = true;
        }
    }
}
