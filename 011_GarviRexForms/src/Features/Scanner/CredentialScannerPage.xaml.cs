/*
 * Connects a scanner page inside a tab to its view model: the page hands its Initialize event to
 * the view model and forwards the page and tab appear and disappear calls. OnTabAppearing does the
 * first start, and OnAppearing does later ones.
 */
using GarviRex.Forms.Features.Scanner;
using Serilog;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.Scanner
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CredentialScannerPage : BaseContentPage, IBarcodeScannerInitialize
	{
		/// <summary>
		/// Stays false until the first tab activation, so OnAppearing skips the view model until
		/// then.
		/// </summary>
		private bool hasAppeared = false;

		public CredentialScannerPage()
		{
			InitializeComponent();
		}

		public event Action<ScannerSymbology[], Func<BarcodeScanResult, System.Threading.Tasks.Task>> Initialize;

		public ScannerPageViewModel ViewModel
		{
			get => this.BindingContext as ScannerPageViewModel;
			set => this.BindingContext = value;
		}

		protected override async void OnAppearing()
		{
			base.OnAppearing();
			if (hasAppeared)
			{
				// Reassigned on each appearance so the view model has the current Initialize
				// handlers before it starts.
				ViewModel.InitializeScanner = Initialize;
				await ViewModel.OnAppearing();
			}
		}

		protected override async void OnDisappearing()
		{
			base.OnDisappearing();
			await ViewModel.OnDisappearing();
		}

		public override async System.Threading.Tasks.Task OnTabAppearing()
		{
			await base.OnTabAppearing();
			if (!hasAppeared)
			{
				ViewModel.InitializeScanner = Initialize;
				await ViewModel.OnAppearing();
				hasAppeared = true;
			}
		}

		public async override System.Threading.Tasks.Task OnTabDisappearing()
		{
			// On other platforms, leaving the tab does not stop the view model here;
			// OnDisappearing still does.
			if (Device.RuntimePlatform == "Android")
			{
				await this.ViewModel.OnDisappearing();
			}
		}
	}
}
