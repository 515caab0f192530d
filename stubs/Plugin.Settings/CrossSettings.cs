// Stand-in for Plugin.Settings (Xam.Plugins.Settings), which no registry serves here. Like the
// platform preferences that it replaces, each value keeps its type and persists across starts:
// the values live in a file, one "key<TAB>type<TAB>value" line each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        static readonly Lazy<ISettings> implementation = new Lazy<ISettings>(() =>
            new FileSettings(Path.Combine(AppContext.BaseDirectory, "settings.txt")));

        public static ISettings Current
        {
            get { return implementation.Value; }
        }
    }

    class FileSettings : ISettings
    {
        readonly string path;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public FileSettings(string path)
        {
            this.path = path;
            if (!File.Exists(path))
                return;
            foreach (var line in File.ReadAllLines(path))
            {
                var fields = line.Split(new[] { '\t' }, 3);
                if (fields.Length == 3)
                    values[fields[0]] = Convert.ChangeType(fields[2], Type.GetType(fields[1]), CultureInfo.InvariantCulture);
            }
        }

        public T GetValueOrDefault<T>(string key, T defaultValue = default(T))
        {
            lock (values)
            {
                object value;
                if (!values.TryGetValue(key, out value))
                    return defaultValue;
                return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            }
        }

        public bool AddOrUpdateValue<T>(string key, T value)
        {
            lock (values)
            {
                values[key] = value;
                var lines = new List<string>();
                foreach (var pair in values)
                    lines.Add(pair.Key + "\t" + pair.Value.GetType().FullName + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
                File.WriteAllLines(path, lines);
                return true;
            }
        }
    }
}
