/*
 * Starts one presentation-logging scope per credential type, backed by the repository given at
 * construction; the caller owns the returned scope and ends it by disposing it asynchronously.
 */
using System;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Forms.CredentialLogs.Domain;


namespace GarviRex.Forms.CredentialLogs.Services
{
    public class PresentLogService : IPresentLogService
    {
        private readonly ICredentialLogRepository repository;

        public PresentLogService(ICredentialLogRepository repository)
        {
            this.repository = repository;
        }

        public IAsyncDisposable BeginLoggingPresentationFor(CredentialType credentialType)
        {
            // Each call creates a new consumer object, and all of them share the one repository
            // instance.
            return new PresentationLogSinkConsumer(credentialType, repository);
        }
    }
}
