/*
 * Runs Refit API calls and turns their failures into user-facing dialogs and logs.
 * ExecWithThrottle can skip a call when its state object synced too recently; otherwise it defers
 * to Execute. Execute checks connectivity, manages the loading dialog and invokes the call on the
 * lazily built client. It then maps specific status codes to logout, clock or upgrade messages.
 * Error dialogs of each kind are rate-limited through static timestamps shared by all instances of
 * the same TApi. Every handled failure returns default(T) instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Compatibility;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Data;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Helpers;
using GarviRex.Common.Unified.Features.Network;
using Newtonsoft.Json;
using Refit;

namespace GarviRex.Forms.Network
{
	public abstract class BaseApiService<TApi> : IService<TApi>
		where TApi : IApi
	{
		/// <summary>
		/// Static fields in a generic class are separate for each closed type, so each TApi keeps
		/// its own throttle timestamps.
		/// </summary>
		private static DateTime? lastReachabilityDate;
		private static DateTime? lastUnauthorizedDate;
		private static DateTime? lastErrorDate;
		private static DateTime? lastUpdateToKeyAuthDate;

		private readonly Lazy<TApi> apiClientFunc;

		public BaseApiService(Lazy<TApi> apiClient)
			=> this.apiClientFunc = apiClient;

		public async Task<T> ExecWithThrottle<T, TState>(Expression<Func<TApi, Task<T>>> apiCall, TState state, bool forceSync = false, bool showLoading = true, bool showErrors = true)
			where TState : class, IThrottledState
		{
			if (state != null)
			{
				// Example: with ThrottleTime of 5 minutes and the last sync 2 minutes ago, default
				// is returned unless forceSync is set.
				if (DateTime.UtcNow - state.LastSyncedDateUtc < state.ThrottleTime && !forceSync)
					return default(T);
				// The timestamp is set before the call runs, so a failed or offline call still
				// starts a new throttle window.
				state.LastSyncedDateUtc = DateTime.UtcNow;
			}
			return await Execute(apiCall, showLoading, showErrors);
		}

		public virtual async Task<T> Execute<T>(Expression<Func<TApi, Task<T>>> apiCall, bool showLoading = true, bool showErrors = true, string validationErrorPopupTitle = "Oops")
		{
			if (!App.IsOnline)
			{
				if (showErrors)
					OnHostNotReachable();
				return default;
			}

			if (showLoading)
			{
				DialogService.ShowLoading("Loading...");
			}
			try
			{
				// The expression is compiled on every call, and the Lazy builds the client on
				// first use.
				var result = await apiCall.Compile().Invoke(apiClientFunc.Value);
				if (showLoading)
				{
					DialogService.HideLoading();
				}
				if (showErrors)
					await HandleValidationErrors(result, validationErrorPopupTitle);
				return result;
			}
			catch (ApiException ex)
			{
				if (showLoading)
				{
					DialogService.HideLoading();
				}

				// Unauthorized is matched on the reason phrase text, not the status code.
				if (ex.ReasonPhrase == "Unauthorized")
				{
					await OnRequestUnauthorized();
				}
				else if (ex.StatusCode == (System.Net.HttpStatusCode)418)
				{
					OnClockDrift();
				}
				else if (ex.StatusCode == System.Net.HttpStatusCode.UpgradeRequired)
				{
					UpgradeRequiredDto response = null;
					try
					{
						// Non-JSON content makes the parse fail and leaves response null. That
						// sends control to the re-authenticate path.
						response = JsonConvert.DeserializeObject<UpgradeRequiredDto>(ex.Content ?? string.Empty);
					}
					catch (JsonException)
					{
					}
					if (response?.Required == UpgradeRequired.Mobile)
					{
						await DialogService.ShowAlert("Update Required", !string.IsNullOrEmpty(response.Message) ? response.Message : "Please update your GarviRex application version to continue using this feature.");
					}
					else
					{
						await OnUpdateToKeyAuth();
					}
				}
				else
				{
					// InnerException may be absent, so this value can be null.
					var properties = new Dictionary<string, string>
					{
						{ "Uri", ex.Uri.ToString() },
						{ "InnerExceptionMessage", ex.InnerException?.Message },
					};
					await OnRequestException(ex, showErrors, properties);
				}

				return default;
			}
			catch (Exception e)
			{
				if (showLoading)
				{
					DialogService.HideLoading();
				}

				// Non-Refit exceptions lack a Uri, so one is rebuilt from the expression when
				// possible.
				var properties = new Dictionary<string, string>();
				if (e.InnerException != null)
				{
					properties.AddOrInitialize("InnerExceptionMessage", e.InnerException?.Message);
				}
				var uri = GetRequestUrl(apiCall);
				if (uri != null)
				{
					properties.AddOrInitialize("Uri", uri);
				}
				await OnRequestException(e, showErrors, properties);

				return default;
			}
		}

		private async Task HandleValidationErrors<T>(T result, string validationErrorPopupTitle = "Oops")
		{
			// Only results derived from CommandResultBase carry validation errors; all other
			// results pass through silently.
			if (!(result is CommandResultBase command)) return;
			if (!command.HasErrors) return;
			var errors = string.Join("\n\n", command.Errors.Select(x => x.ErrorMessage));
			await DialogService.ShowError(errors, validationErrorPopupTitle, "Close");
		}

		private void OnHostNotReachable()
		{
			ShowThrottledMessage(ref lastReachabilityDate, "You are currently offline, and we could not retrieve your data. Please check your Internet connection and try reloading.");
		}

		private Task OnRequestException(Exception e, bool showErrors, Dictionary<string, string> properties = null)
		{
			App.Logger.LogException(e, properties);
			if (showErrors)
			{
				ShowThrottledMessage(ref lastErrorDate, "An error has occurred while processing your request. Please try again later.");
			}
			return Task.CompletedTask;
		}

		private async Task OnRequestUnauthorized()
		{
			ShowThrottledMessage(ref lastUnauthorizedDate, "Your login has expired.", "Logged Out");
			await App.Logout();
		}

		private void OnClockDrift()
		{
			DialogService.ShowError("It looks like your device does not have the correct date/time. You will not be able to use GarviRex until this is resolved. Please set your device to the correct date/time and try again.", "Incorrect Time");
		}

		private async Task OnUpdateToKeyAuth()
		{
			ShowThrottledMessage(ref lastUpdateToKeyAuthDate, "We've recently made security updates that require you to re-authenticate.");
			await App.Logout();
		}

		private void ShowThrottledMessage(ref DateTime? dateToCheck, string message, string title = "Oops")
		{
			// Example: shown at 10:00:00, a repeat at 10:00:01 is suppressed, and one at 10:00:03
			// appears. The ref parameter gives each message category its own window.
			if (!dateToCheck.HasValue || dateToCheck.Value.AddSeconds(2) < DateTime.Now)
			{
				DialogService.ShowError(message, title);
				dateToCheck = DateTime.Now;
			}
		}

		private string GetRequestUrl<T>(Expression<Func<TApi, Task<T>>> apiCall)
		{
			try
			{
				string fullPath = null;
				// Appending to a null string yields the text alone, so fullPath becomes the base
				// address.
				if (apiClientFunc.Value is AutoGeneratedIApiClient api)
					fullPath += api.Client.BaseAddress;

				if (apiClientFunc.Value is AutoGeneratedITestCloudApiClient testCloudApi)
					fullPath += testCloudApi.Client.BaseAddress;

				if (apiCall.Body is MethodCallExpression methodCall)
				{
					// Only a direct method call in the expression body with a Refit HTTP attribute
					// contributes its route path. A lambda that does anything else yields just the
					// base address, or null.
					var refitAttribute = methodCall.Method.GetCustomAttributes(typeof(HttpMethodAttribute), false);
					if (refitAttribute.Any())
					{
						if (refitAttribute[0] is HttpMethodAttribute attribute)
							fullPath += attribute.Path;
					}
				}
				return fullPath;
			}
			catch
			{
				// Any failure while building the URL yields null, so logging proceeds without a
				// Uri.
				return null;
			}
		}
	}
}
