/*
 * Backs the notification preferences page. Push status is read from the notification service at
 * construction and on each return to the foreground, while the email choice mirrors the current
 * user state. The push command only opens the app's system settings. The email choice is written
 * to the user state and synced to the server when the page disappears, but only if it changed.
 */
using System;
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Network;
using GarviRex.Forms.Notifications;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using GarviRex.Common.Unified.Features.Config;
using GarviRex.Common.Unified.Features.Users;
using GarviRex.Forms.Helpers;

namespace GarviRex.Forms.Features.Account;

public class NotificationPreferencesPageViewModel : BasePageViewModel
{
	private bool pushNotificationsEnabled;

	private bool emailNotificationsEnabled;

	private readonly ApiService apiService;

	private readonly INotificationService notificationService;

	public IAsyncCommand UpdatePushNotificationsCommand { get; set; }

	public bool PushNotificationsEnabled
	{
		get
		{
			return pushNotificationsEnabled;
		}
		set
		{
			pushNotificationsEnabled = value;
			OnPropertyChanged("PushNotificationsEnabled");
		}
	}

	public bool EmailNotificationsEnabled
	{
		get
		{
			return emailNotificationsEnabled;
		}
		set
		{
			emailNotificationsEnabled = value;
			OnPropertyChanged("EmailNotificationsEnabled");
		}
	}

	public NotificationPreferencesPageViewModel(ApiService apiService, INotificationService notificationService)
	{
		UpdatePushNotificationsCommand = new AsyncCommand(ExecuteUpdatePushNotificationCommand);
		this.apiService = apiService;
		this.notificationService = notificationService;
		PushNotificationsEnabled = notificationService.NotificationsEnabled();
		// Requires App.CurrentUserState to be set when the view model is constructed.
		EmailNotificationsEnabled = App.CurrentUserState.SendLicenseReminderEmails;
	}

	/// <summary>
	/// Go to app settings to enable push notifications
	/// Don't change the persistent setting
	/// </summary>
	private Task ExecuteUpdatePushNotificationCommand()
	{
		notificationService.OpenAppSettings();
		return Task.CompletedTask;
	}

	public override async Task OnDisappearing()
	{
		await UpdateSettings();
	}

	public override Task OnAppForeground()
	{
		// Push status comes from the device, not from stored settings, so it is read again after
		// the user may have changed it in system settings.
		PushNotificationsEnabled = notificationService.NotificationsEnabled();
		return base.OnAppForeground();
	}

	private async Task UpdateSettings()
	{
		// Only a changed email choice triggers a write and a server sync. Toggling it and back
		// before leaving sends nothing.
		if (App.CurrentUserState?.SendLicenseReminderEmails != EmailNotificationsEnabled)
		{
			var userState = App.CurrentUserState;
			userState.SendLicenseReminderEmails = EmailNotificationsEnabled;
			// Assigns the changed state back through the App.CurrentUserState setter instead of
			// relying only on the in-place change.
			App.CurrentUserState = userState;
			await apiService.Execute((c) => c.SyncConfiguration(new ConfigurationSyncContract
            {
                DeviceContract = DeviceInfo.Current,
				SendLicenseReminderEmail = EmailNotificationsEnabled,
			}), false, false, "Oops");
		}
	}
}
