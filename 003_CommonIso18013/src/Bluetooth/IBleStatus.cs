/*
 * Declares one asynchronous check that reports whether Bluetooth is ready.
 */
using System.Threading.Tasks;

namespace Common.Iso18013.Bluetooth;

public interface IBleStatus
{
    Task<bool> IsReady();
}
