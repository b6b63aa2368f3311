/*
 * Stores one health-card JWS string as a JSON file in the local application data folder, with
 * checks for its existence and for its removal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace GarviRex.Forms.Helpers
{
    public static class HealthCardFileHelper
    {
        public static string FileName = "covid-immunization.smart-health-card";
        /// <summary>
        /// Computed once when the class initialises, so assigning FileName later does not change
        /// FilePath.
        /// </summary>
        public static string FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), FileName);

        public static bool Exists()
        {
            return File.Exists(FilePath);
        }

        public static bool Create(string jws)
        {
            if (string.IsNullOrEmpty(jws)) return false;

            // Any existing file is removed first; if that fails, nothing is written and false is
            // returned.
            if (Exists() && !Delete()) return false;

            // Writes an object whose verifiableCredential array holds the single JWS, then reports
            // success by checking that the file now exists.
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(
                new
                {
                    verifiableCredential = new List<string> { jws }
                }));

            return Exists();
        }

        public static bool Delete()
        {
            File.Delete(FilePath);
            return !Exists();
        }
    }
}
