using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Data;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Mdl.ViewModels;

/// <summary>
/// View model for supporting state management for configuring trusted readers
/// </summary>
public class TrustedReadersPageViewModel : BaseViewModel
{
    private ObservableCollection<DigitalCertificateTrustViewModel> items = new();

    public TrustedReadersPageViewModel()
    {
        SaveChangesCommand = new Command(SaveChanges);
        DiscardChangesCommand = new Command(DiscardChanges);
    }

    public ICommand DiscardChangesCommand { get; }

    public ICommand SaveChangesCommand { get; }

    /// <summary>
    ///  An observable list of reader trust options.
    /// </summary>
    public ObservableCollection<DigitalCertificateTrustViewModel> Items
    {
        get => items;
        set
        {
            if (Equals(value, items))
                return;
            items = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Method to hook View Appearing event and load list of items to display on the screen
    /// </summary>
    public void OnAppearing()
    {
        // Only authorities that can issue reader certificates are listed; others are never shown
        // and so never changed on save.
        foreach (var item in App.ConfigState?.DigitalCertificateTrustContracts ?? new())
        {
            if (item.CanIssueReaders)
            {
                Items.Add(new(item));
            }
        }
    }

    /// <summary>
    /// Method to hook View Disappearing event and clear list of items view-model's state.
    /// </summary>
    public void OnDisappearing()
    {
        // Clearing here keeps OnAppearing from adding duplicates when the page is shown again.
        Items.Clear();
    }

    private async void DiscardChanges()
    {
        await Navigation.PopAsync();
    }

    private async void SaveChanges()
    {
        var currentConfigState = App.ConfigState;

        if (currentConfigState == null)
        {
            return;
        }

        // Contracts are edited in place and written back through App.ConfigState so the setter can
        // persist them.
        var certificateTrustContracts = currentConfigState.DigitalCertificateTrustContracts ?? new();

        foreach (var certificateTrustContract in certificateTrustContracts)
        {
            // Contracts with no matching view model, such as those that cannot issue readers, keep
            // their stored value.
            var source = Items.FirstOrDefault(x => x.Id == certificateTrustContract.Id);

            if (source != null)
            {
                certificateTrustContract.LocallyTrustedReader = source.GetLocallyTrustedReaderValue();
            }
        }

        currentConfigState.DigitalCertificateTrustContracts = certificateTrustContracts;

        App.ConfigState = currentConfigState;

        await Navigation.PopAsync();
    }
}
