/*
 * Pulls app configuration from the server and merges it into the shared App.ConfigState. Both
 * entry points refresh feature flags first and start from the saved state or from
 * ConfigDefaultValues.Default. They copy response fields over it and use AssignCertTrust to carry
 * local reader-trust flags onto the incoming certificate list. They then reload the in-memory
 * issuer trust store through ApplyTrustedCerts and store the result on App.ConfigState.
 * GetAppConfig also fills blank concealed-carry fields and broadcasts "ConfigStateSynced" even
 * without a response; SyncAppConfig first posts device details and changes nothing when the
 * response is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Data;
using GarviRex.Forms.Features.FeatureManagement;
using GarviRex.Forms.Network;
using GarviRex.Common.Unified.Features.Config;
using GarviRex.Common.Unified.Features.FeatureManagement;
using Xamarin.Essentials;
using Xamarin.Forms;
using DigitalCertificates = GarviRex.Common.Unified.Features.DigitalCertificates;

namespace GarviRex.Forms.Helpers
{
    public class ConfigStateHelper : IConfigStateHelper
    {
        private readonly ApiService apiService;
        private readonly IFeatureProvider featureProvider;

        public ConfigStateHelper(
            ApiService apiService,
            IFeatureProvider featureProvider)
        {
            this.apiService = apiService;
            this.featureProvider = featureProvider;
        }

        /// <summary>
        ///     Gets config from server and applies settings if available
        /// </summary>
        public async Task GetAppConfig(bool forceSync, bool showLoading = false)
        {
            // Refreshed before LAMDL is read below, so MdlAllowed reflects the latest flag state.
            await featureProvider.Refresh();
            // With no saved config, the defaults object becomes the base, so a first launch
            // without a server response still ends with a populated, saved state.
            var configState = App.ConfigState ?? ConfigDefaultValues.Default;
            // ExecWithThrottle is given the current state and forceSync. A null result leaves
            // every field below untouched, yet the method still fills defaults, reloads trust,
            // saves and broadcasts.
            var response = await apiService.ExecWithThrottle(
                    c => c.GetConfig(),
                    configState,
                    forceSync,
                    showLoading
                );

            if (response != null)
            {
                // Server values are assigned as-is, so a null or empty value replaces the default;
                // only the three concealed-carry fields are restored afterwards by
                // SetNewProperties.
                configState.TrustedIssuers = response.TrustedIssuers;
                configState.WildlifeAccountUrl = response.WildlifeAccountUrl;
                configState.AboutUrl = response.AboutUrl;
                configState.HelpUrl = response.HelpUrl;
                configState.ShareTitle = response.ShareTitle;
                configState.ShareText = response.ShareText;
                configState.ShareUrl = response.ShareUrl;
                configState.RenewalEligibilityRequirements = response.RenewalEligibilityRequirements;
                configState.RenewalCertifyConditions = response.RenewalCertifyConditions;
                configState.DuplicateEligibilityRequirements = response.DuplicateEligibilityRequirements;
                configState.DuplicateCertifyConditions = response.DuplicateCertifyConditions;
                configState.WildlifeCallPhoneNumber = response.WildlifeCallPhoneNumber;
                configState.WildlifeTextToTagNumber = response.WildlifeTextToTagNumber;
                configState.VRAllowed = response.VRAllowed;
                // MdlAllowed comes from the feature flag, not from the server response.
                configState.MdlAllowed = await featureProvider.IsEnabled(FeatureFlagType.LAMDL);
                configState.VRRenewalAllowed = response.VRRenewalAllowed;
                configState.MCOAllowed = response.MCOAllowed;
                // Must run before the contract list is replaced below: it copies
                // LocallyTrustedReader from the current entries onto the incoming ones, which
                // would otherwise lose the user's local trust choices.
                AssignCertTrust(response.DigitalCertificateTrustContracts, configState.DigitalCertificateTrustContracts);
                configState.ConcealedCarryPermitPhoneNumber = response.ConcealedCarryPermitPhoneNumber;
                configState.ConcealedCarryPermitVerifyUrl = response.ConcealedCarryPermitVerifyUrl;
                configState.ConcealedCarryPermitRenewalUrl = response.ConcealedCarryPermitRenewalUrl;
                // A null contract list from the server keeps the existing list instead of clearing
                // it.
                configState.DigitalCertificateTrustContracts = response.DigitalCertificateTrustContracts ?? configState.DigitalCertificateTrustContracts;
                configState.KnownVaccinations = response.KnownVaccinations;
                configState.Hotlines = response.Hotlines;

            }

            // Runs whether or not a response arrived, refilling blank concealed-carry values from
            // the defaults.
            SetNewProperties(configState);

            // Rebuilds the issuer trust store from the merged contract list before the state is
            // saved and announced.
            ApplyTrustedCerts(configState);

            // Save App State
            App.ConfigState = configState;

            // Subscribers to "ConfigStateSynced" are notified on every call, including when the
            // server returned nothing.
            MessagingCenter.Send(App.MessageCenterSubscriber, "ConfigStateSynced");
        }

        /// <summary>
        /// Unlike GetAppConfig, this also copies VerifyYouProCompanies and skips SetNewProperties
        /// and the "ConfigStateSynced" message. It makes no change at all when the response is
        /// null.
        /// </summary>
        public async Task SyncAppConfig(bool forceSync, bool showLoading = false)
        {
            await featureProvider.Refresh();

            // Posts the current device details through SyncConfiguration before the config itself
            // is fetched.
            var sync = await apiService.Execute(c => c.SyncConfiguration(new ConfigurationSyncContract { DeviceContract = DeviceInfo.Current }));

            var configState = App.ConfigState ?? ConfigDefaultValues.Default;
            var response = await apiService.ExecWithThrottle(
                c => c.SyncAppConfig(),
                configState,
                forceSync,
                showLoading,
                true
            );

            if (response != null)
            {
                configState.TrustedIssuers = response.TrustedIssuers;
                configState.WildlifeAccountUrl = response.WildlifeAccountUrl;
                configState.MdlAllowed = await featureProvider.IsEnabled(FeatureFlagType.LAMDL);
                configState.VRAllowed = response.VRAllowed;
                configState.VRRenewalAllowed = response.VRRenewalAllowed;
                configState.MCOAllowed = response.MCOAllowed;
                configState.AboutUrl = response.AboutUrl;
                configState.HelpUrl = response.HelpUrl;
                configState.ShareTitle = response.ShareTitle;
                configState.ShareText = response.ShareText;
                configState.ShareUrl = response.ShareUrl;
                configState.VerifyYouProCompanies = response.VerifyYouProCompanies;
                configState.RenewalEligibilityRequirements = response.RenewalEligibilityRequirements;
                configState.RenewalCertifyConditions = response.RenewalCertifyConditions;
                configState.DuplicateEligibilityRequirements = response.DuplicateEligibilityRequirements;
                configState.DuplicateCertifyConditions = response.DuplicateCertifyConditions;
                configState.WildlifeCallPhoneNumber = response.WildlifeCallPhoneNumber;
                configState.WildlifeTextToTagNumber = response.WildlifeTextToTagNumber;
                configState.ConcealedCarryPermitPhoneNumber = response.ConcealedCarryPermitPhoneNumber;
                configState.ConcealedCarryPermitVerifyUrl = response.ConcealedCarryPermitVerifyUrl;
                configState.ConcealedCarryPermitRenewalUrl = response.ConcealedCarryPermitRenewalUrl;
                configState.KnownVaccinations = response.KnownVaccinations;
                configState.Hotlines = response.Hotlines;

                // Same ordering as in GetAppConfig: trust flags are carried over before the list
                // is swapped, then the trust store is rebuilt from the swapped list.
                AssignCertTrust(response.DigitalCertificateTrustContracts, configState.DigitalCertificateTrustContracts);
                configState.DigitalCertificateTrustContracts = response.DigitalCertificateTrustContracts ?? configState.DigitalCertificateTrustContracts;
                ApplyTrustedCerts(configState);

                // Save App State
                App.ConfigState = configState;
            }
        }

        /// <summary>
        /// Acts only when the resolved provider is the in-memory implementation; for any other type
        /// the as-cast yields null and nothing changes. The store is cleared and refilled, so it
        /// mirrors the contract list exactly, and a null list leaves it empty.
        /// </summary>
        public void ApplyTrustedCerts(ConfigState configState)
        {
            var issuerTrustProvider = App.Resolve<global::Common.Iso18013.Certificates.IIssuingAuthorityTrustProvider>() as global::Common.Iso18013.Certificates.InMemoryIssuingAuthorityTrustProvider;
            if (issuerTrustProvider != null)
            {
                issuerTrustProvider.Clear();
                foreach (var trustConfig in configState.DigitalCertificateTrustContracts ?? new List<DigitalCertificates.DigitalCertificateTrustContract>())
                {
                    // trust all the combined configured and default certificates                        
                    try
                    {
                        // Each contract is added inside its own try block, so a certificate that
                        // fails to load or add is logged and skipped while the rest are still
                        // trusted.
                        issuerTrustProvider.AddTrustedCa(new global::Common.Iso18013.Certificates.TrustConfig()
                        {
                            CanIssueReaders = trustConfig.CanIssueReaders,
                            IsTestOnly = trustConfig.IsTestOnly,
                            AuthorityFriendlyName = trustConfig.AuthorityFriendlyName,
                            CanIssueMdls = trustConfig.CanIssueMdls,
                            Certificate = new global::Common.Iso18013.Certificates.BcCertificateHelper(trustConfig.CertificateData),
                        });
                    }
                    catch (Exception ex)
                    {
                        App.Logger.LogException(ex);
                    }

                }
            }
        }

        /// <summary>
        /// Copies each current entry's LocallyTrustedReader onto the sent entry with the same Id,
        /// leaving other sent fields as received. Example: current [Id 1 trusted, Id 2 untrusted]
        /// and sent [Id 1, Id 3] give sent Id 1 trusted and Id 3 unchanged. Id 2's flag is dropped
        /// once the sent list replaces the current one. With duplicate Ids in the sent list, only
        /// the first match is updated; if either list is null, nothing is copied.
        /// </summary>
        public void AssignCertTrust(List<DigitalCertificates.DigitalCertificateTrustContract> sentValues, List<DigitalCertificates.DigitalCertificateTrustContract> currentValues)
        {
            // don't wanna lose our trust statuses during sync
            if (sentValues == null || currentValues == null) { return; }
            foreach (var currentTrust in currentValues)
            {
                var sentValue = sentValues.FirstOrDefault(x => x.Id == currentTrust.Id);
                if (sentValue != null)
                {
                    sentValue.LocallyTrustedReader = currentTrust.LocallyTrustedReader;
                }
            }
        }

        /// <summary>
        /// Fills the three concealed-carry fields from the defaults when they are null or empty; an
        /// empty verify URL from the server, for example, becomes the built-in permits URL. Each
        /// check builds a fresh defaults object through ConfigDefaultValues.Default.
        /// </summary>
        void SetNewProperties(ConfigState configState)
        {
            if (string.IsNullOrEmpty(configState.ConcealedCarryPermitVerifyUrl))
            {
                configState.ConcealedCarryPermitVerifyUrl = ConfigDefaultValues.Default.ConcealedCarryPermitVerifyUrl;
            }

            if (string.IsNullOrEmpty(configState.ConcealedCarryPermitRenewalUrl))
            {
                configState.ConcealedCarryPermitRenewalUrl = ConfigDefaultValues.Default.ConcealedCarryPermitRenewalUrl;
            }

            if (string.IsNullOrEmpty(configState.ConcealedCarryPermitPhoneNumber))
            {
                configState.ConcealedCarryPermitPhoneNumber = ConfigDefaultValues.Default.ConcealedCarryPermitPhoneNumber;
            }
        }
    }
}
