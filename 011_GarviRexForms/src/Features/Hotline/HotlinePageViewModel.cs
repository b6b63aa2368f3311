/*
 * Backs a hotline list page: hotlines come from the app's config state, UpdateFilters copies all
 * of them or one category into FilteredHotlines, whose setter raises change notification, and
 * three commands pass a number or website to the platform's SMS composer, dialer or browser
 * launcher, showing an error dialog when that call throws. The constructor applies the
 * all-hotlines filter first, so the list is filled before any interaction.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Helpers;
using GarviRex.Common.Unified.Features.Hotlines;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Hotline;

public class HotlinePageViewModel : BaseViewModel
{
    /// <summary>
    /// Replaced wholesale by UpdateFilters, never edited in place, so bindings learn of changes
    /// through the property setter.
    /// </summary>
    private ObservableCollection<HotlineDto> filteredHotlines = new();

    public HotlinePageViewModel()
    {
        UpdateFilters("All Hotlines");
        // The compose call is awaited inside the try so its failure becomes an error dialog; only
        // the recipient is set, with an empty body.
        TextCommand = new Command<string>(async number =>
        {
            try
            {
                await Sms.ComposeAsync(new SmsMessage(string.Empty, number));
            }
            catch (Exception)
            {
                DialogService.ShowError("Phone number is invalid or messaging could not be accessed at this time.", "Oops", "Close", null, false);
            }
        });
        CallCommand = new Command<string>(ExecuteCallCommand);
        VisitCommand = new Command<string>(ExecuteVisitCommand);
    }

    public ICommand TextCommand { get; set; }
    public ICommand CallCommand { get; set; }
    public ICommand VisitCommand { get; set; }

    /// <summary>
    /// Read anew from App.ConfigState on every access; a null state or list yields a new empty
    /// list, so counting and filtering return nothing rather than throwing.
    /// </summary>
    public List<HotlineDto> AllHotlines => App.ConfigState?.Hotlines ?? new List<HotlineDto>();

    public ObservableCollection<HotlineDto> FilteredHotlines
    {
        get => filteredHotlines;
        set
        {
            filteredHotlines = value;
            OnPropertyChanged();
        }
    }

    public bool ShowFilters
    {
        get
        {
            // True only with two or more hotlines whose categories differ: categories Other, Other
            // give false; Other, Local Services give true.
            if (AllHotlines.Count <= 1)
            {
                return false;
            }

            var firstCategory = AllHotlines.First().Category;

            return !AllHotlines.All(x => x.Category == firstCategory);
        }
    }

    public void UpdateFilters(string filter)
    {
        // An unknown filter matches no case and leaves FilteredHotlines as it was; each named case
        // keeps hotlines whose Category equals it exactly, case-sensitively.
        switch (filter)
        {
            case "All Hotlines":
                FilteredHotlines = new ObservableCollection<HotlineDto>(AllHotlines);
                break;
            case "Mental Health":
                FilteredHotlines = new ObservableCollection<HotlineDto>(AllHotlines.Where(x => x.Category == "Mental Health"));
                break;
            case "Abuse & Trafficking":
                FilteredHotlines = new ObservableCollection<HotlineDto>(AllHotlines.Where(x => x.Category == "Abuse & Trafficking"));
                break;
            case "Disaster Relief":
                FilteredHotlines = new ObservableCollection<HotlineDto>(AllHotlines.Where(x => x.Category == "Disaster Relief"));
                break;
            case "Substance Abuse":
                FilteredHotlines = new ObservableCollection<HotlineDto>(AllHotlines.Where(x => x.Category == "Substance Abuse"));
                break;
            case "Dorneto Services":
                FilteredHotlines = new ObservableCollection<HotlineDto>(AllHotlines.Where(x => x.Category == "Dorneto Services"));
                break;
            case "Local Services":
                FilteredHotlines = new ObservableCollection<HotlineDto>(AllHotlines.Where(x => x.Category == "Local Services"));
                break;
            case "Other":
                FilteredHotlines = new ObservableCollection<HotlineDto>(AllHotlines.Where(x => x.Category == "Other"));
                break;
        }
    }

    private void ExecuteCallCommand(string number)
    {
        try
        {
            PhoneDialer.Open(number);
        }
        catch (Exception)
        {
            DialogService.ShowError("Phone number is invalid or phone could not be accessed at this time.", "Oops", "Close", null, false);
        }
    }

    private void ExecuteVisitCommand(string website)
    {
        try
        {
            Launcher.OpenAsync(website);
        }
        catch (Exception)
        {
            DialogService.ShowError("Website is invalid or browser could not be accessed at this time.", "Oops", "Close", null, false);
        }
    }
}
