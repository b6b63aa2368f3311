/*
 * Turns callback-style platform initialization into an awaitable task. A subclass's Initialize
 * overload receives a TaskCompletionSource and must complete it, because the public Initialize
 * awaits its task. An exception thrown synchronously is stored on the task, so the await rethrows
 * it to the caller.
 */
using GarviRex.Forms.Features.FaceTec.Models;
using GarviRex.Common.Unified.Features.FaceTec;
using System;
using System.Threading.Tasks;

namespace GarviRex.Forms.Features.FaceTec.Services
{
    public abstract class FaceTecServiceBase : IFaceTecService
    {
        public async Task<bool> Initialize(FaceTecConfigurationDto configuration)
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();
            try
            {
                Initialize(configuration, taskCompletionSource);
            }
            catch(Exception ex)
            {
                taskCompletionSource.SetException(ex);
            }

            return await taskCompletionSource.Task;
        }

        public abstract FaceTecStatusResult GetStatus();

        public abstract Task<FaceTecScanResult> LivenessCheck(string sessionToken);
        protected abstract void Initialize(FaceTecConfigurationDto config, TaskCompletionSource<bool> taskCompletionSource);
    }
}
