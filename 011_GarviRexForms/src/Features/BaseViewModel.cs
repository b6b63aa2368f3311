/*
 * Stores plain state for pages to bind to. Each setter writes its backing field and then calls
 * OnPropertyChanged, with no equality check, so assigning the same value still raises the event.
 * IsLoading also announces IsNotLoading, its derived inverse.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace GarviRex.Forms.Features
{
    /// <summary>
    /// Base for the app's view models: raises PropertyChanged and holds the navigation, loading
    /// and error state that pages bind to.
    /// </summary>
    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        private bool isLoading;
        private bool hasErrors;
        private string errorMessage;
        private string displayStyle;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Set by the page that shows this view model.
        /// </summary>
        public INavigation Navigation { get; set; }

        public bool IsLoading
        {
            get => isLoading;
            set
            {
                isLoading = value;
                OnPropertyChanged();
                // IsNotLoading has no setter or field of its own, so bindings to it refresh only
                // through this extra notification; removing it would leave them stale.
                OnPropertyChanged(nameof(IsNotLoading));
            }
        }

        public bool IsNotLoading => !IsLoading;

        public bool HasErrors
        {
            get => hasErrors;
            set
            {
                hasErrors = value;
                OnPropertyChanged();
            }
        }

        public string ErrorMessage
        {
            get => errorMessage;
            set
            {
                errorMessage = value;
                OnPropertyChanged();
            }
        }

        public string DisplayStyle
        {
            get => displayStyle;
            set
            {
                displayStyle = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// CallerMemberName fills propertyName with the calling member's name, so a setter can call
        /// this with no argument; for example, the IsLoading setter sends "IsLoading".
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional invoke does nothing when no handler is subscribed, so setting
            // properties before any binding attaches is harmless.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
