/*
 * Starts presentation logging for a credential type; the caller disposes the returned object
 * asynchronously when done.
 */
using System;
using GarviRex.Common.Unified.Features.Credentials;

namespace GarviRex.Forms.CredentialLogs.Services
{
    public interface IPresentLogService
    {
        IAsyncDisposable BeginLoggingPresentationFor(CredentialType credentialType);
    }
}
