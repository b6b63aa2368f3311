// Stands in for the Android head's FileOpener (IFileOpener; its source is not in the tree): the
// app's packaged files (an APK's assets) are the files in one folder, by default "Assets" beside
// the host's program; the directories are Xamarin.Essentials' FileSystem ones.
using System;
using System.IO;
using System.Reflection;
using GarviRex.Forms.PlatformServices;
using Newtonsoft.Json;

namespace GarviRex.AndroidHost.Services
{
    public class FileOpener : IFileOpener
    {
        /// <summary>The folder that holds the packaged files.</summary>
        public static string PackageFolder { get; set; } = Path.Combine(AppContext.BaseDirectory, "Assets");

        public string CacheDirectory => Xamarin.Essentials.FileSystem.CacheDirectory;

        public string AppDataDirectory => Xamarin.Essentials.FileSystem.AppDataDirectory;

        public bool AppPackageFileExists(string filename) => File.Exists(Path.Combine(PackageFolder, filename));

        public Stream OpenAppPackageFile(string filename) => File.OpenRead(Path.Combine(PackageFolder, filename));

        public T OpenAppPackageTextFile<T>(string filename)
        {
            using var reader = new StreamReader(OpenAppPackageFile(filename));
            return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
        }

        /// <summary>The file embedded in the assembly as "{assembly name}.{filename}".</summary>
        public T OpenTextFileFromResource<T>(Assembly assembly, string filename)
        {
            var name = $"{assembly.GetName().Name}.{filename}";
            using var stream = assembly.GetManifestResourceStream(name)
                ?? throw new FileNotFoundException($"No resource {name} in {assembly.GetName().Name}");
            using var reader = new StreamReader(stream);
            return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
        }
    }
}
