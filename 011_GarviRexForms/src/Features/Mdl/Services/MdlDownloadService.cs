/*
 * Provisions the mDL from the server with a freshly generated device key, re-provisions it when
 * the cached copy has expired, and prepares a presentation session with the current key. Device
 * keys alternate between two storage slots: Download creates the new key in the unused slot, signs
 * a server challenge with it, stores the returned issuer-signed data in App.LicenseMdl, then
 * clears the old slot and flips App.MdlKeyState. ConfigureShare reads that same state to pick its
 * slot, so it depends on an earlier successful Download. Curve and mode choices are read from
 * IMdlOptions on each call.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Cbor.Deserialization;
using Common.Cbor.Serialization;
using Common.Iso18013;
using Common.Iso18013.COSE;
using Common.Iso18013.Crypto;
using Common.Iso18013.OfflineRetrieval.Mso;
using Common.Iso18013.SessionManagers.Present;
using GarviRex.Common.Unified.Extensions;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.Mdl;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Credentials.Services;
using GarviRex.Forms.Features.Mdl.Models;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Helpers;

namespace GarviRex.Forms.Features.Mdl.Services;

public class MdlDownloadService : IMdlDownloadService
{
    private readonly IMdlOptions mdlOptions;
    private readonly IMdlService mdlService;
    private readonly ICborSerializer serializer;
    private readonly ICborDeserializer deserializer;
    private readonly IMdlUsageService mdlUsageService;
    private readonly IMdlMapperService mdlMapperService;
    private readonly ICredentialService credentialService;
    private readonly IMdlPresentSessionFactory mdlSessionFactory;
    private readonly IPlatformCurveKeysProvider curveKeysProvider;

    public MdlDownloadService(
        IMdlOptions mdlOptions,
        IMdlService mdlService,
        ICborSerializer serializer,
        ICborDeserializer deserializer,
        IMdlUsageService mdlUsageService,
        IMdlMapperService mdlMapperService,
        ICredentialService credentialService,
        IMdlPresentSessionFactory mdlSessionFactory,
        IPlatformCurveKeysProvider curveKeysProvider)
    {
        this.mdlOptions = mdlOptions;
        this.mdlService = mdlService;
        this.serializer = serializer;
        this.deserializer = deserializer;
        this.mdlUsageService = mdlUsageService;
        this.mdlMapperService = mdlMapperService;
        this.credentialService = credentialService;
        this.curveKeysProvider = curveKeysProvider;
        this.mdlSessionFactory = mdlSessionFactory;
    }

    /// <inheritdoc/>
    public async Task<ServiceResult<bool>> Download(bool forceDownload = false)
    {
        ICurveKeys devKeyPairCurve = null;

        try
        {
            // Different device and session curves force Signature. With equal curves the chosen
            // mode decides, and any mode other than KeyAgreement, including Signature, becomes
            // Default.
            var keyOptions =
                mdlOptions.SelectedDeviceKeyCurve != mdlOptions.SelectedSessionKeyCurve
                    ? DeviceKeyOptions.Signature
                    : mdlOptions.SelectedDeviceKeyMode.DeviceKeyOption == DeviceKeyOptions.KeyAgreement
                        ? DeviceKeyOptions.KeyAgreement
                        : DeviceKeyOptions.Default;

            // A missing key state counts as slot B being current, so the first download writes its
            // key into slot A.
            var currentIsKeyA = App.MdlKeyState?.IsKeyA ?? false;

            var currentKey = currentIsKeyA ? "mdlKey_a" : "mdlKey_b";
            var startNewKey = currentIsKeyA ? "mdlKey_b" : "mdlKey_a";

            // The new key goes into the unused slot, so the current one stays in place until
            // provisioning succeeds.
            devKeyPairCurve = await
                curveKeysProvider.GenerateAndStoreDeviceKey(
                    startNewKey,
                    mdlOptions.SelectedDeviceKeyCurve,
                    keyOptions,
                    mdlOptions.SelectedDebugAllowInsecureKeys.Value);

            // The server receives the COSE public key as base64 CBOR and returns the challenge
            // that the provision request is then signed with.
            var deviceChallenge = await mdlService.GetDeviceKeyChallenge(
                RequestConfig.NoLoading,
                new()
                {
                    DeviceKeyBase64CoseKey = Convert.ToBase64String(serializer.Serialize(devKeyPairCurve.CosePublic)),
                    KeyAgreementAllowed = devKeyPairCurve.KeyAgreementAllowed
                });

            MdlProvisionModel mdlRequest = new();

            mdlRequest.DriversLicenseNumber = App.LicenseState.DriverLicenseNumber;

            mdlRequest.SignWithDeviceKey(devKeyPairCurve, deviceChallenge, deserializer);

            var provisionResponse = await mdlService.Provision(RequestConfig.NoLoading, mdlRequest);

            App.LicenseMdl = provisionResponse.IssuerSigned;

            // The old slot is cleared and the state flipped only after provisioning succeeds. An
            // exception before this point leaves App.MdlKeyState pointing at the previous key.
            curveKeysProvider.ClearKey(currentKey);
            App.MdlKeyState = new() {IsKeyA = !currentIsKeyA};

            // RefreshExpired passes true, so forced refreshes are not recorded as download usage.
            if (!forceDownload)
            {
                await mdlUsageService.Record(MdlUsageType.Download);
            }

            return new(true);
        }
        catch (Exception ex)
        {
            // Any failure is logged and returned as an error result carrying the exception message
            // instead of being thrown.
            App.Logger.LogException(ex);
            return new(ex.Message);
        }
        finally
        {
            // Disposes the generated key object on every path. It is still null if key generation
            // itself threw.
            devKeyPairCurve?.Dispose();
        }
    }

    /// <inheritdoc/>
    public async Task<ServiceResult<bool>> RefreshExpired()
    {
        var models = await credentialService.FetchCredentialListAndDetails(RequestConfig.Cached, CredentialType.LAmDL);

        // Reads cached credentials. No LAmDL credential, or one that cannot be mapped, yields null
        // rather than a result, so callers must handle null.
        if (models is not {Count: > 0})
        {
            return null;
        }

        // When there are several credentials, only the most recently updated one is checked.
        var model = models.OrderByDescending(x => x.LastUpdatedDateUtc).FirstOrDefault();

        if (model == null)
        {
            return null;
        }

        var data = mdlMapperService.MapCredentialToMdl(model);

        if (data == null)
        {
            return null;
        }

        // An mDL expiring exactly now counts as expired and is downloaded again with forceDownload
        // set. A still-valid one returns success without a download.
        if (data.ExpiresUtc <= DateTimeOffset.UtcNow)
        {
            DialogService.ShowLoading("Refreshing mDL");
            var serviceResult = await Download(true);
            DialogService.HideLoading();

            // Matches both a null result and one with errors.
            if (serviceResult is not {HasErrors: false})
            {
                return new("Your mDL is expired and could not be updated. Please try again.");
            }
        }

        return new(true);
    }

    public async Task<ServiceResult<bool>> ConfigureShare()
    {
        try
        {
            MdlPresentAuthOption keyOptions;

            // Mirrors Download's key option choice. Equal curves give MAC authentication for
            // KeyAgreement mode and the default option otherwise; differing curves sign, passing
            // both curves.
            if (mdlOptions.SelectedDeviceKeyCurve == mdlOptions.SelectedSessionKeyCurve)
            {
                keyOptions = mdlOptions.SelectedDeviceKeyMode.DeviceKeyOption == DeviceKeyOptions.KeyAgreement
                    ? new MdlPresentAuthOption.MdlPresentMac(mdlOptions.SelectedDeviceKeyCurve)
                    : new MdlPresentAuthOption.MdlPresentDefault(mdlOptions.SelectedDeviceKeyCurve);
            }
            else
            {
                keyOptions = new MdlPresentAuthOption.MdlPresentSign(
                    mdlOptions.SelectedDeviceKeyCurve,
                    mdlOptions.SelectedSessionKeyCurve);
            }

            // ?? binds tighter than ?:, so a missing state selects mdlKey_b. That matches the slot
            // Download treats as current in the same case.
            var currentKey = App.MdlKeyState?.IsKeyA ?? false ? "mdlKey_a" : "mdlKey_b";

            var configured = await mdlSessionFactory.Configure(new(
                currentKey,
                App.LicenseMdl,
                keyOptions,
                mdlOptions.SelectedModeOption.BleOption,
                new()
                {
                    DebugDoubleSign = mdlOptions.SelectedDebugDoubleSign.Value,
                    EnableIdentCheck = mdlOptions.SelectedDebugCheckIdent.Value
                }));

            return new(configured);
        }
        catch (Exception ex)
        {
            App.Logger.LogException(ex);
            return new(ex.Message);
        }
    }
}
