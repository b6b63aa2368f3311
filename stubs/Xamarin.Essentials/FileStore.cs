// Part of the Xamarin.Essentials stand-in: a string dictionary kept as one JSON file under
// Platform.DataFolder, behind Preferences and SecureStorage.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Xamarin.Essentials
{
    internal sealed class FileStore
    {
        private static readonly object Sync = new object();
        private readonly string fileName;

        public FileStore(string fileName)
        {
            this.fileName = fileName;
        }

        private string FilePath => Path.Combine(Platform.DataFolder, fileName);

        public string Get(string key)
        {
            lock (Sync)
            {
                return Load().TryGetValue(key, out var value) ? value : null;
            }
        }

        public bool ContainsKey(string key)
        {
            lock (Sync)
            {
                return Load().ContainsKey(key);
            }
        }

        public void Set(string key, string value)
        {
            lock (Sync)
            {
                var values = Load();
                values[key] = value;
                Save(values);
            }
        }

        public bool Remove(string key)
        {
            lock (Sync)
            {
                var values = Load();
                if (!values.Remove(key)) return false;
                Save(values);
                return true;
            }
        }

        public void Clear()
        {
            lock (Sync)
            {
                if (File.Exists(FilePath)) File.Delete(FilePath);
            }
        }

        private Dictionary<string, string> Load()
        {
            var path = FilePath;
            return File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
                : new Dictionary<string, string>();
        }

        private void Save(Dictionary<string, string> values)
        {
            var path = FilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var temp = path + ".tmp";
            File.WriteAllText(temp, JsonSerializer.Serialize(values));
            File.Move(temp, path, true);
        }
    }
}
