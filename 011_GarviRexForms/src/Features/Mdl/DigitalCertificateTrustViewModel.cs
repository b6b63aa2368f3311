/*
 * Wraps a certificate trust record for data binding, exposing the authority name, the subject key
 * identifier with hyphens removed, and a local trust flag that ToggleTrustCommand flips. Each
 * property setter raises a change notification only when the new value differs from the stored
 * one. GetLocallyTrustedReaderValue compares the edited flag with the record's nullable value to
 * produce what should be kept.
 */
using System.Windows.Input;
using GarviRex.Common.Unified.Features.DigitalCertificates;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Mdl
{
    public class DigitalCertificateTrustViewModel : BaseViewModel
    {
        private readonly DigitalCertificateTrustContract source;
        private bool locallyTrustedReader;
        private string authorityFriendlyName;
        private string subjectKeyIdentifier;
        private ICommand toggleTrustCommand;

        public DigitalCertificateTrustViewModel(DigitalCertificateTrustContract source)
        {
            this.source = source;

            AuthorityFriendlyName = source.AuthorityFriendlyName;
            // Hyphens are stripped for display, so "AB-CD-EF" becomes "ABCDEF".
            SubjectKeyIdentifier = source.SubjectKeyIdentifier.Replace("-", string.Empty);

            // A null value in the record is shown as not trusted.
            LocallyTrustedReader = source.LocallyTrustedReader ?? false;
            
            ToggleTrustCommand = new Command(() =>
            {
                // Goes through the property setter, so each execution flips the flag and raises
                // the change notification.
                LocallyTrustedReader = !locallyTrustedReader;
            });
        }

        public int Id => source.Id;

        public string AuthorityFriendlyName
        {
            get => authorityFriendlyName;
            set
            {
                if (value == authorityFriendlyName)
                    return;
                authorityFriendlyName = value;
                OnPropertyChanged(nameof(AuthorityFriendlyName));
            }
        }

        public string SubjectKeyIdentifier
        {
            get => subjectKeyIdentifier;
            set
            {
                if (value == subjectKeyIdentifier)
                    return;
                subjectKeyIdentifier = value;
                OnPropertyChanged(nameof(SubjectKeyIdentifier));
            }
        }

        public bool LocallyTrustedReader
        {
            get => locallyTrustedReader;
            set
            {
                if (value == locallyTrustedReader)
                    return;
                locallyTrustedReader = value;
                OnPropertyChanged(nameof(LocallyTrustedReader));
            }
        }

        public ICommand ToggleTrustCommand
        {
            get => toggleTrustCommand;
            set
            {
                if (Equals(value, toggleTrustCommand))
                    return;
                toggleTrustCommand = value;
                OnPropertyChanged(nameof(ToggleTrustCommand));
            }
        }

        /// <summary>
        /// Keeps the record's null unless the user changed the flag. Record null with the flag left
        /// false returns null; record null toggled on returns true; record true toggled off returns
        /// false; otherwise the record's value is returned.
        /// </summary>
        public bool? GetLocallyTrustedReaderValue()
        {
            if (!locallyTrustedReader && source.LocallyTrustedReader == true)
            {
                return false;
            }

            if (locallyTrustedReader && source.LocallyTrustedReader != true)
            {
                return true;
            }

            return source.LocallyTrustedReader;
        }
    }
}
