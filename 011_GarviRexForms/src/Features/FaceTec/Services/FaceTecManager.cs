/*
 * Runs the facial scan workflow against the server and the platform facial scan service.
 * FacialMatch3D2DAsync is the full path. It gets a session token and runs LivenessCheckAsync with
 * that token, which first calls InitializeAsync to fetch configuration through
 * GetConfigurationAsync and then runs the device scan. Finally it sends the scan to the server as
 * a signed request and decrypts the reply. Each step returns a ServiceResult, and a failing step
 * returns early with error messages. A canceled scan is passed back as a status, not an error, so
 * callers can tell it apart from a failure.
 */
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.FaceTec.Constants;
using GarviRex.Forms.Features.FaceTec.Models;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using GarviRex.Common.Unified;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.FaceTec;
using GarviRex.Common.Unified.Features.FacialMatch;
using System.Linq;
using System.Threading.Tasks;

namespace GarviRex.Forms.Features.FaceTec.Services
{
    public class FaceTecManager : IFaceTecManager
    {
        private readonly ApiService apiService;
        private readonly IFaceTecService faceTecService;

        public FaceTecManager(
            ApiService apiService,
            IFaceTecService faceTecService)
        {
            this.apiService = apiService;
            this.faceTecService = faceTecService;
        }

        public FaceTecStatusResult GetStatus() => faceTecService.GetStatus();
        /// <summary>
        /// Fetches configuration and then initializes the device service with it; the server
        /// configuration must arrive first, and any configuration error is passed on unchanged.
        /// </summary>
        public async Task<ServiceResult<bool>> InitializeAsync()
        {
            var configResult = await GetConfigurationAsync();

            if (configResult.HasErrors)
                return new ServiceResult<bool>(configResult.Errors);

            // A false from the service becomes a generic support message, while an exception from
            // it is not caught here and reaches the caller.
            var initResult = await faceTecService.Initialize(configResult.Result);

            if (!initResult)
                return ServiceResultHelper.AddErrorWithLog<bool>("There was an issue initializing the facial scan session. Please contact support if this issue persists.");

            return new ServiceResult<bool>(true);
        }

        /// <summary>
        /// Copies only the three key fields of the server reply into a new DTO; a null reply is the
        /// only failure checked.
        /// </summary>
        public async Task<ServiceResult<FaceTecConfigurationDto>> GetConfigurationAsync()
        {
            var faceTecConfig = await apiService.Execute(x => x.GetFaceTecConfiguration());

            if (faceTecConfig == null)
                return ServiceResultHelper.AddErrorWithLog<FaceTecConfigurationDto>("There was an issue with the facial scan configuration returned by the server. Please contact support if this issue persists.");

            var result = new FaceTecConfigurationDto
            {
                DeviceKey = faceTecConfig.DeviceKey,
                MobileEncryptionKey = faceTecConfig.MobileEncryptionKey,
                FaceMapEncryptionPublicKey = faceTecConfig.FaceMapEncryptionPublicKey,
            };

            return new ServiceResult<FaceTecConfigurationDto> { Result = result };
        }

        /// <summary>
        /// Returns a token only when the reply is present, free of errors and carries a non-empty
        /// token; server errors are reduced to their messages.
        /// </summary>
        public async Task<ServiceResult<FaceTecSessionTokenDto>> GetSessionTokenAsync()
        {
            var faceTecSession = await apiService.Execute(x => x.GetFaceTecSessionToken());

            if (faceTecSession == null)
                return ServiceResultHelper.AddErrorWithLog<FaceTecSessionTokenDto>("There was an issue starting a FaceScan session. Please contact support if this issue persists.");

            if (faceTecSession.HasErrors)
                return ServiceResultHelper.AddErrorsWithLog<FaceTecSessionTokenDto>(faceTecSession.Errors.Select(x => x.ErrorMessage));

            if (string.IsNullOrEmpty(faceTecSession?.Result?.Token))
                return ServiceResultHelper.AddErrorWithLog<FaceTecSessionTokenDto>("A valid session token was not returned from the server. Please contact support if this issue persists.");

            return new ServiceResult<FaceTecSessionTokenDto> { Result = faceTecSession.Result };
        }

        /// <summary>
        /// On success the result holds SessionCompletedSuccessfully. Once the server has answered,
        /// failures also carry SessionUnsuccessful in Result alongside the errors. Earlier failures
        /// are built by ServiceResultHelper from error text alone.
        /// </summary>
        public async Task<ServiceResult<FaceTecFacialMatchResult>> FacialMatch3D2DAsync()
        {
            var session = await GetSessionTokenAsync();

            if (session == null)
                return ServiceResultHelper.AddErrorWithLog<FaceTecFacialMatchResult>("Facial Match session could not be started");

            if (session.HasErrors)
                return ServiceResultHelper.AddErrorsWithLog<FaceTecFacialMatchResult>(session.Errors);

            if (session?.Result == null)
                return ServiceResultHelper.AddErrorWithLog<FaceTecFacialMatchResult>(
                    "There was a problem starting your facial match session. Please contact support if this issue persists.");

            // Passing the token in makes the scan and the later match request share one session;
            // with an empty token, LivenessCheckAsync would fetch a second token.
            var result = await LivenessCheckAsync(sessionToken: session.Result.Token);
            if (result == null)
                return ServiceResultHelper.AddErrorWithLog<FaceTecFacialMatchResult>(
                    "Liveness check could not be completed. Please contact support if this issue persists.");
            if (result.HasErrors)
                return ServiceResultHelper.AddErrorsWithLog<FaceTecFacialMatchResult>(result.Errors);
            if (result.Result == null)
                return ServiceResultHelper.AddErrorWithLog<FaceTecFacialMatchResult>(
                    "There was a problem performing your liveness check. Please contact support if this issue persists.");
            // A canceled scan is returned with its status as a normal result, so no match request
            // is sent for it.
            if (result.Result.Status.IsCanceledStatus())               
                return new ServiceResult<FaceTecFacialMatchResult>(new FaceTecFacialMatchResult { Status = result.Result.Status}); //do not try to verify

            // The payload is wrapped with its type name and credential type LAmDL, and SessionId
            // reuses the token obtained above.
            var request = SignedRequestHelper.Build("CredentialFacialMatchDto", new CredentialFacialMatchDto
            {
                SessionId = session.Result.Token,
                Type = CredentialType.LAmDL,
                FaceScan = result.Result.FaceScanBase64,
                AuditTrailImage = result.Result.AuditTrailCompressedBase64,
                LowQualityAuditTrailImage = result.Result.LowQualityAuditTrailCompressedBase64
            });

            var apiResult = await apiService.Execute(x => x.FacialMatch3D2D(request));

            if (apiResult == null)
                return ServiceResultHelper.AddErrorWithLog<FaceTecFacialMatchResult>(
                    "There was a problem with your facial match request to our servers. Please contact support if the issue persists.");
            if (apiResult.HasErrors)
                return ServiceResultHelper.AddErrorsWithLog<FaceTecFacialMatchResult>(apiResult.Errors.Select(x => x.ErrorMessage));
            if (apiResult.Result == null)
                return ServiceResultHelper.AddErrorWithLog<FaceTecFacialMatchResult>(
                    "There was a problem communicating with the server. Please contact support if this issue persists.");

            // Decrypt works on apiResult.Result in place, which is why ClearText is read only
            // after this call.
            SignedRequestHelper.Decrypt(apiResult.Result);

            var resultDto = apiResult.Result?.ClearText;

            if (resultDto == null)
                return new ServiceResult<FaceTecFacialMatchResult>
                {
                    Errors = new System.Collections.Generic.List<string>
                    {
                        "There was an issue with the response from the server. Please contact support if this issue persists",
                    },
                    Result = new FaceTecFacialMatchResult
                    {
                        Status = FaceTecScanSessionStatus.SessionUnsuccessful
                    }
                };
            // Error messages from the decrypted reply are passed through as they are.
            if (resultDto.HasErrors)
                return new ServiceResult<FaceTecFacialMatchResult>
                {
                    Errors = resultDto.ErrorMessages,
                    Result = new FaceTecFacialMatchResult
                    {
                        Status = FaceTecScanSessionStatus.SessionUnsuccessful
                    }
                };
            // A reply with no errors that is not Succeeded counts as a failed match, and the user
            // gets a retry message instead of server text.
            if (!resultDto.Succeeded)
                return new ServiceResult<FaceTecFacialMatchResult>
                {
                    Result = new FaceTecFacialMatchResult 
                    { 
                        Status= FaceTecScanSessionStatus.SessionUnsuccessful 
                    }, 
                    Errors = new System.Collections.Generic.List<string>
                    {
                        "There was an issue with your facial scan. It can take up to five attempts before enough data has been captured. Please try again.",
                    }
                };

            return new ServiceResult<FaceTecFacialMatchResult>(new FaceTecFacialMatchResult { Status= FaceTecScanSessionStatus.SessionCompletedSuccessfully });
        }

        /// <summary>
        /// Initializes the service, gets a session token if none or an empty one is given, and runs
        /// the device scan. A canceled scan comes back as a normal result with its status. Any
        /// other unsuccessful status becomes that status's message. A completed scan must also pass
        /// IsValidScan.
        /// </summary>
        public async Task<ServiceResult<FaceTecScanResult>> LivenessCheckAsync(string sessionToken = "")
        {
            // The app-wide flag is set first, before initialization and the scan.
            GarviRex.Forms.Configuration.App.IsShowingOSDialog = true;

            var initializeResult = await InitializeAsync();
            // Only a result whose Result is false stops here; a null result lets the scan go on.
            if (initializeResult?.Result == false)
                return ServiceResultHelper.AddErrorWithLog<FaceTecScanResult>("FaceTec could not be initialized");

            // With the default empty token, a fresh session token is fetched, and that reply's own
            // error text is used when it fails.
            if (string.IsNullOrEmpty(sessionToken))
            {
                var session = await GetSessionTokenAsync();
                if(session?.Result == null || session.HasErrors)
                    return ServiceResultHelper.AddErrorWithLog<FaceTecScanResult>(session != null? session.GetErrorMessage():  "Facial Match session could not be started");

                sessionToken = session.Result.Token;
            }

            var result = await faceTecService.LivenessCheck(sessionToken);

            if (result == null)
                return ServiceResultHelper.AddErrorWithLog<FaceTecScanResult>("Liveness Check failed");
            if (result.Status.IsCanceledStatus())
                return new ServiceResult<FaceTecScanResult>(result);
            if (result.Status != FaceTecScanSessionStatus.SessionCompletedSuccessfully)
                return ServiceResultHelper.AddErrorWithLog<FaceTecScanResult>(result.Status.GetSessionStatusMessage());
            if (!result.IsValidScan())
                return ServiceResultHelper.AddErrorWithLog<FaceTecScanResult>("Liveness Check produced an invalid scan result");

            return new ServiceResult<FaceTecScanResult>
            {
                Result = result,
            };

        }
    }
}
