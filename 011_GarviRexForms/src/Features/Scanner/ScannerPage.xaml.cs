/*
 * Passes the page's Initialize delegate to the view model and forwards page and tab lifecycle
 * calls to it. On Android, tab appearance starts the view model and sets a flag. OnAppearing
 * reaches the view model only once that flag is set.
 */
using System;
using System.Threading.Tasks;
using GarviRex.Forms.Controls.Views;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Scanner;

public partial class ScannerPage : BaseContentPage, IBarcodeScannerInitialize
{
    /// <summary>
    /// Only the Android tab-appearing path sets this, so on other platforms OnAppearing never calls
    /// the view model.
    /// </summary>
    private bool hasAppeared;

    public ScannerPage()
    {
        InitializeComponent();
    }
    
    public ScannerPageViewModel ViewModel
    {
        get => BindingContext as ScannerPageViewModel;
        set => BindingContext = value;
    }

    public event Action<ScannerSymbology[], Func<BarcodeScanResult, Task>> Initialize;

    protected override async void OnAppearing()
    {
        base.OnAppearing();
        if (hasAppeared)
        {
            // Reassigned on each appearance so the view model holds the current handlers.
            ViewModel.InitializeScanner = Initialize;
            await ViewModel.OnAppearing();
        }
    }

    protected override async void OnDisappearing()
    {
        base.OnDisappearing();
        await ViewModel.OnDisappearing();
    }

    public override async Task OnTabAppearing()
    {
        await base.OnTabAppearing();
        if (Device.RuntimePlatform == "Android")
        {
            ViewModel.InitializeScanner = Initialize;
            await ViewModel.OnAppearing();
            hasAppeared = true;
        }
    }

    public override async Task OnTabDisappearing()
    {
        if (Device.RuntimePlatform == "Android")
        {
            await ViewModel.OnDisappearing();
        }
    }
}
