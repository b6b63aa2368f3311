/*
 * Compares the running OS version against an integer threshold.
 */
namespace GarviRex.Forms.PlatformServices
{
    public interface ISystemVersionChecker
    {
        bool IsGreaterThanOrEqualTo(int version);
    }
}
