// Stand-in for Xamarin.Essentials.Preferences. The values live in a JSON file (preferences.json) in
// the data folder: the folder the environment variable TEACHER_DATA names, else "data" under the
// current directory. The file is read on every call, so a test that points TEACHER_DATA elsewhere
// starts clean.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Json;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        const string defaultName = "preferences";
        static readonly object locker = new object();

        public static void Clear()
        {
            lock (locker)
            {
                var path = FilePath(defaultName);
                if (File.Exists(path))
                    File.Delete(path);
            }
        }

        public static string Get(string key, string defaultValue) => Get(key, defaultValue, defaultName);

        public static long Get(string key, long defaultValue) =>
            long.TryParse(Get(key, null, defaultName), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;

        // As in Essentials, setting a null string removes the key.
        public static void Set(string key, string value) => Set(key, value, defaultName);

        public static void Set(string key, long value) => Set(key, value.ToString(CultureInfo.InvariantCulture), defaultName);

        // sharedName picks another file in the data folder (VersionTracking keeps its own, so
        // Clear leaves it alone).
        internal static string Get(string key, string defaultValue, string sharedName)
        {
            lock (locker)
                return Load(sharedName).TryGetValue(key, out var value) ? value : defaultValue;
        }

        internal static void Set(string key, string value, string sharedName)
        {
            lock (locker)
            {
                var values = Load(sharedName);
                if (value == null)
                    values.Remove(key);
                else
                    values[key] = value;
                Save(sharedName, values);
            }
        }

        static string FilePath(string sharedName)
        {
            var folder = System.Environment.GetEnvironmentVariable("TEACHER_DATA");
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(Directory.GetCurrentDirectory(), "data");
            return Path.Combine(folder, sharedName + ".json");
        }

        static DataContractJsonSerializer Serializer() =>
            new DataContractJsonSerializer(typeof(Dictionary<string, string>),
                new DataContractJsonSerializerSettings { UseSimpleDictionaryFormat = true });

        static Dictionary<string, string> Load(string sharedName)
        {
            var path = FilePath(sharedName);
            if (!File.Exists(path))
                return new Dictionary<string, string>();
            using (var stream = File.OpenRead(path))
                return (Dictionary<string, string>)Serializer().ReadObject(stream);
        }

        // Written to a temporary file first, so an interrupted write leaves the old file whole.
        static void Save(string sharedName, Dictionary<string, string> values)
        {
            var path = FilePath(sharedName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var temp = path + ".tmp";
            using (var stream = File.Create(temp))
                Serializer().WriteObject(stream, values);
            if (File.Exists(path))
                File.Replace(temp, path, null);
            else
                File.Move(temp, path);
        }
    }
}
