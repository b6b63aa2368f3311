/*
 * A disposable callback that exposes a pending biometric authentication outcome as a task.
 */
using System;
using System.Threading.Tasks;
using GarviRex.Forms.PlatformServices;

namespace GarviRex.Droid.PlatformServices.Contract
{
    public interface IAuthenticationCallback: IDisposable
    {
        Task<BiometricAuthenticationResult> GetTask();
    }
}
