/*
 * Reports whether a feature flag is enabled, asynchronously or through a synchronous
 * IsEnabledIgnoreRefresh variant, and offers an explicit Refresh.
 */
using System.Threading.Tasks;
using GarviRex.Common.Unified.Features.FeatureManagement;

namespace GarviRex.Forms.Features.FeatureManagement
{
    public interface IFeatureProvider
    {
        Task Refresh();
        Task<bool> IsEnabled(FeatureFlagType flag);
        bool IsEnabledIgnoreRefresh(FeatureFlagType flag);
    }
}
