/*
 * Exposes cache and app-data paths and reads package files either as a stream or as text
 * deserialized into T. Embedded resource files are read from a given assembly.
 */
using System.IO;
using System.Reflection;

namespace GarviRex.Forms.PlatformServices
{
    public interface IFileOpener
    {
        string CacheDirectory { get; }

        string AppDataDirectory { get; }

        bool AppPackageFileExists(string filename);

        Stream OpenAppPackageFile(string filename);

        T OpenAppPackageTextFile<T>(string filename);

        T OpenTextFileFromResource<T>(Assembly assembly, string filename);
    }
}
