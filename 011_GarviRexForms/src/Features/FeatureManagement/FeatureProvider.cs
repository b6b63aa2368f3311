/*
 * Answers whether a feature flag is enabled by checking the shared App.FeatureFlagState list.
 * IsEnabled calls Refresh to fetch the list from the API whenever no successful refresh is
 * recorded. Refresh resets the state first, then fills it and stamps the time only when the
 * response lists at least one feature.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using GarviRex.Common.Unified.Features.FeatureManagement;

namespace GarviRex.Forms.Features.FeatureManagement
{
  public class FeatureProvider : IFeatureProvider
  {
    private readonly ApiService apiService;

    public FeatureProvider(ApiService apiService)
    {
      this.apiService = apiService;
    }

    /// <summary>
    /// A refresh runs until one succeeds; afterwards the cached list is used until a refresh fails.
    /// </summary>
    public async Task<bool> IsEnabled(FeatureFlagType flag)
    {
      if (!App.FeatureFlagState.LastRefreshUtc.HasValue)
      {
        await Refresh();
      }

      return App.FeatureFlagState.AvailableFeatures.Any(x => x == flag);
    }

    /// <summary>
    /// Reads the cached list without ever fetching, so before any successful refresh it finds
    /// nothing.
    /// </summary>
    public bool IsEnabledIgnoreRefresh(FeatureFlagType flag)
    {
      return App.FeatureFlagState.AvailableFeatures.Any(x => x == flag);
    }

    public async Task Refresh()
    {
      if (App.FeatureFlagState == null)
        App.FeatureFlagState = new FeatureFlagState();

      //make a fresh start
      App.FeatureFlagState.AvailableFeatures.Clear();
      App.FeatureFlagState.LastRefreshUtc = null;

      var response = await apiService.Execute(c => c.GetFeatures(), false, false, "Oops");
      if (response == null)
      {
        return;
      }

      if (response.Available.Count < 1)
      {
        return;
      }

      App.FeatureFlagState.LastRefreshUtc = DateTimeOffset.UtcNow;

      //add the new ones
      App.FeatureFlagState.AvailableFeatures.AddRange(EnumHelper.ConvertStringsToEnums<FeatureFlagType>(response.Available));
    }
  }
}
