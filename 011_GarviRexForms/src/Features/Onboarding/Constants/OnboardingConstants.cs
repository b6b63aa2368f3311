/*
 * Groups the static text of onboarding screens into nested classes, most holding a title, a
 * description, an image source name and sometimes button captions. Several group names match
 * OnboardingTemplates values: Camera, Location, Bluetooth, FacialMatch and RealId. Permission
 * holds button captions only, and one link constant sits directly on the outer class. Because
 * these are const, their values are copied into referencing assemblies at compile time, so any
 * change needs those assemblies rebuilt to take effect.
 */
namespace GarviRex.Forms.Features.Onboarding.Constants
{
    public static class OnboardingConstants
    {
        public static class RealId
        {
            public const string Title = @"What is a Real ID?";
            public const string ImageSource = "";
            public const string Description = @"Lorem ipsum dolor sit amet, consectetur adipiscing elit. Maecenas ullamcorper nunc arcu, vitae lacinia dolor accumsan id. Mauris porta erat non tincidunt dapibus. Curabitur feugiat turpis sit amet velit varius, in pretium ex aliquet. Sed lectus est, ultrices ut varius eu, fringilla eu elit. Maecenas bibendum tristique purus, vel fermentum dolor sodales non.";
            public const string NextText = "";
            public const string PreviousText = "Close";
        }
        /// <summary>
        /// Unlike RealId, this group sets a next caption and declares no previous caption.
        /// </summary>
        public static class FacialMatch
        {
            public const string Title = @"Facial Match";
            public const string NextText = "Begin";
            public const string ImageSource = "facial_match";
            public const string Description = @"Lorem ipsum dolor sit amet, consectetur adipiscing elit. Maecenas ullamcorper nunc arcu, vitae lacinia dolor accumsan id. Mauris porta erat non tincidunt dapibus. Curabitur feugiat turpis sit amet velit varius, in pretium ex aliquet. Sed lectus est, ultrices ut varius eu, fringilla eu elit. Maecenas bibendum tristique purus, vel fermentum dolor sodales non.";
        }
        /// <summary>
        /// Repeats FacialMatch's title, next caption, image name and description value for value,
        /// but as separate constants, so editing one group leaves the other unchanged.
        /// </summary>
        public static class LivenessCheck
        {
            public const string Title = @"Facial Match";
            public const string NextText = "Begin";
            public const string ImageSource = "facial_match";
            public const string Description = @"Lorem ipsum dolor sit amet, consectetur adipiscing elit. Maecenas ullamcorper nunc arcu, vitae lacinia dolor accumsan id. Mauris porta erat non tincidunt dapibus. Curabitur feugiat turpis sit amet velit varius, in pretium ex aliquet. Sed lectus est, ultrices ut varius eu, fringilla eu elit. Maecenas bibendum tristique purus, vel fermentum dolor sodales non.";
        }

        /// <summary>
        /// Camera, Location and Bluetooth each carry only a title, an image name and a description,
        /// with no button captions.
        /// </summary>
        public static class Camera
        {
            public const string Title = @"Camera Permission";
            public const string ImageSource = "camera_permission";
            public const string Description = @"Lorem ipsum dolor sit amet, consectetur adipiscing elit. Maecenas ullamcorper nunc arcu, vitae lacinia dolor accumsan id. Mauris porta erat non tincidunt dapibus. Curabitur feugiat turpis sit amet velit varius, in pretium ex aliquet. Sed lectus est, ultrices ut varius eu, fringilla eu elit. Maecenas bibendum tristique purus, vel fermentum dolor sodales non.";
        }

        public static class Location
        {
            public const string Title = @"Location Permission";
            public const string ImageSource = "location_permission";
            public const string Description = @"Lorem ipsum dolor sit amet, consectetur adipiscing elit. Maecenas ullamcorper nunc arcu, vitae lacinia dolor accumsan id. Mauris porta erat non tincidunt dapibus. Curabitur feugiat turpis sit amet velit varius, in pretium ex aliquet. Sed lectus est, ultrices ut varius eu, fringilla eu elit. Maecenas bibendum tristique purus, vel fermentum dolor sodales non.";
        }

        public static class Bluetooth
        {
            public const string Title = @"Bluetooth Permission";
            public const string ImageSource = "bluetooth_permission";
            public const string Description = @"Lorem ipsum dolor sit amet, consectetur adipiscing elit. Maecenas ullamcorper nunc arcu, vitae lacinia dolor accumsan id. Mauris porta erat non tincidunt dapibus. Curabitur feugiat turpis sit amet velit varius, in pretium ex aliquet. Sed lectus est, ultrices ut varius eu, fringilla eu elit. Maecenas bibendum tristique purus, vel fermentum dolor sodales non.";
        }

        /// <summary>
        /// Holds captions for deny, accept, cancel and opening settings, kept apart from any single
        /// screen's title and description.
        /// </summary>
        public static class Permission
        {
            public const string Deny = "Deny";
            public const string Accept = "Accept";
            public const string Cancel = "Cancel";
            public const string OpenSettings = "Open Settings";
        }

        /// <summary>
        /// Declared on OnboardingConstants itself rather than in a nested group, so callers
        /// reference it without a screen-group prefix.
        /// </summary>
        public const string TSAMoreInformationUrl = "https://www.tsa.gov/digital-id";

        /// <summary>
        /// MdlWelcome declares no button captions, unlike RealId and FacialMatch.
        /// </summary>
        public static class MdlWelcome
        {
            public const string Title = @"Get Started with mDL";
            public const string Description = @"";
            public const string ImageSource = "";
        }
    }
}
