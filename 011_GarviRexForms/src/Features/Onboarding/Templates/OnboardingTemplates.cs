/*
 * Enumerates onboarding templates, from Camera, Location and Bluetooth through Welcome, Download
 * and ComingSoon.
 */
namespace GarviRex.Forms.Features.Onboarding.Templates
{
    public enum OnboardingTemplates
    {
        Camera,
        Location,
        Bluetooth,
        Welcome,
        FacialMatch,
        RealId,
        Download,
        ComingSoon,
    }
}
