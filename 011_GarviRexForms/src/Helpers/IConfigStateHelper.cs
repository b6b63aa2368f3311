/*
 * Declares app configuration handling. Fetching and syncing the config each take a force flag and
 * an optional showLoading flag that defaults to false. Trusted certificates are applied from a
 * ConfigState, and certificate trust is assigned from lists of sent and current trust contracts.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Features.DigitalCertificates;
using GarviRex.Forms.Cache;
using GarviRex.Forms.Data;
using GarviRex.Forms.Features.Permission.Services;
using GarviRex.Forms.Features.WildLife;
using GarviRex.Forms.Network;
using Microsoft.AppCenter.Crashes;
using Refit;
using Rg.Plugins.Popup.Services;
using Serilog;
using Xamarin.Essentials;

namespace GarviRex.Forms.Helpers
{
    public interface IConfigStateHelper
    {
        Task GetAppConfig(bool forceSync, bool showLoading = false);
        Task SyncAppConfig(bool forceSync, bool showLoading = false);
        void ApplyTrustedCerts(ConfigState configState);
        void AssignCertTrust(List<DigitalCertificateTrustContract> sentValues, List<DigitalCertificateTrustContract> currentValues);
    }
}
