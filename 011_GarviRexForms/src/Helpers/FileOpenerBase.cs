/*
 * Base for platform file openers: subclasses supply the raw app-package stream, and this class
 * reads text from that stream or from an embedded resource and deserializes it as JSON.
 */
using System.IO;
using System.Reflection;
using Newtonsoft.Json;

namespace GarviRex.Forms.Helpers
{
    public abstract class FileOpenerBase
    {
        public abstract Stream OpenAppPackageFile(string filename);

        public T OpenTextFileFromResource<T>(Assembly assembly, string filename)
        {
            try
            {
                // Resource names are prefixed with the assembly name; for example, assembly Foo
                // and file appsettings.json give 'Foo.appsettings.json'. A missing resource or bad
                // JSON returns default(T).
                var stream = assembly.GetManifestResourceStream($"{assembly.GetName().Name}.{filename}");

                var text = "";
                using (var reader = new StreamReader(stream))
                {
                    text = reader.ReadToEnd();
                }

                return JsonConvert.DeserializeObject<T>(text);
            }
            catch
            {
                return default(T);
            }
        }

        public string OpenAppPackageTextFile(string filename)
        {
            string text = "";

            // Errors opening or reading the package file are not caught here and reach the caller.
            using (var stream = OpenAppPackageFile(filename))
            using (var streamReader = new StreamReader(stream))
            {
                text = streamReader.ReadToEnd();
            }

            return text;
        }

        public T OpenAppPackageTextFile<T>(string filename)
        {
            var json = OpenAppPackageTextFile(filename);
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
