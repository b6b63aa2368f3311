/*
 * Describes the device sending an account request, including platform, app version, installation
 * id and push token.
 */
using System;

namespace GarviRex.Common.Unified.Features.Users
{
    public class DeviceContract
    {
        public string Identifier { get; set; }
        public string Model { get; set; }
        public string Manufacturer { get; set; }
        public string DeviceName { get; set; }
        public string Version { get; set; }
        public string AppVersion { get; set; }
        public string AppBuild { get; set; }
        public string Platform { get; set; }
        public string InstallationId { get; set; }

        public string FirebaseToken { get; set; }

        /// <summary>
        /// Each read builds a new object with a random Identifier of 32 hex digits (Guid format
        /// "N") and placeholder text in the descriptive fields. InstallationId and FirebaseToken
        /// stay null.
        /// </summary>
        public static DeviceContract Fake
        {
            get
            {
                return new DeviceContract
                {
                    Identifier = Guid.NewGuid().ToString("N"),
                    Model = "stress",
                    Manufacturer = "stress",
                    DeviceName = "stress",
                    Version = "stress",
                    AppVersion = "stress",
                    AppBuild = "stress",
                    Platform = "stress"
                };
            }
        }
    }
}
