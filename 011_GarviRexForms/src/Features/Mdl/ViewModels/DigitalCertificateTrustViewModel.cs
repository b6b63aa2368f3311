using System;
using Xamarin.Forms;
using System.Windows.Input;
using GarviRex.Common.Unified.Features.DigitalCertificates;

namespace GarviRex.Forms.Features.Mdl.ViewModels;

/// <summary>
/// View Model for handling state of digital certificate trust contract settings.
/// </summary>
public class DigitalCertificateTrustViewModel : BaseViewModel
{
    private readonly DigitalCertificateTrustContract source;
    private bool locallyTrustedReader;
    private string authorityFriendlyName;
    private string subjectKeyIdentifier;
    private ICommand toggleTrustCommand;

    /// <summary>
    /// Instantiates a new <see cref="DigitalCertificateTrustViewModel"/>.
    /// </summary>
    /// <param name="source"></param>
    public DigitalCertificateTrustViewModel(DigitalCertificateTrustContract source)
    {
        this.source = source;

        AuthorityFriendlyName = source.AuthorityFriendlyName;
        // Dashes are stripped for display, so "AB-CD" shows as "ABCD"; Id, not this value, is used
        // to match contracts on save.
        SubjectKeyIdentifier = source.SubjectKeyIdentifier.Replace("-", string.Empty);
        // A null source value is shown as untrusted, but GetLocallyTrustedReaderValue keeps null
        // when the user leaves it untrusted.
        LocallyTrustedReader = source.LocallyTrustedReader ?? false;
        ToggleTrustCommand = new Command(() => { LocallyTrustedReader = !locallyTrustedReader; });
    }

    /// <summary>
    /// Identifier for the <see cref="DigitalCertificateTrustContract"/> configured.
    /// </summary>
    public int Id => source.Id;

    /// <summary>
    ///  The authority friendly name that created the <see cref="DigitalCertificateTrustContract"/> configured.
    /// </summary>
    public string AuthorityFriendlyName
    {
        get => authorityFriendlyName;
        set
        {
            if (value == authorityFriendlyName)
                return;
            authorityFriendlyName = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// The public key identifier of the X509 certificate assigned to this authority.
    /// </summary>
    public string SubjectKeyIdentifier
    {
        get => subjectKeyIdentifier;
        set
        {
            if (value == subjectKeyIdentifier)
                return;
            subjectKeyIdentifier = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// When true, readers of the <see cref="DigitalCertificateTrustContract"/> authority are trusted locally.
    /// </summary>
    public bool LocallyTrustedReader
    {
        get => locallyTrustedReader;
        set
        {
            if (value == locallyTrustedReader)
                return;
            locallyTrustedReader = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Command to toggle <see cref="LocallyTrustedReader"/> value.
    /// </summary>
    public ICommand ToggleTrustCommand
    {
        get => toggleTrustCommand;
        set
        {
            if (Equals(value, toggleTrustCommand))
                return;
            toggleTrustCommand = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// According to the value set at <see cref="LocallyTrustedReader"/>, the value that should be set at src to persist update.
    /// </summary>
    /// <returns></returns>
    public bool? GetLocallyTrustedReaderValue()
    {
        // Returns a change only when the toggle differs from the stored value; otherwise the
        // stored value, including null, is returned unchanged.
        if (!locallyTrustedReader && source.LocallyTrustedReader == true)
        {
            return false;
        }

        // A null or false source becomes true only when the user turned trust on.
        if (locallyTrustedReader && source.LocallyTrustedReader != true)
        {
            return true;
        }

        return source.LocallyTrustedReader;
    }
}
