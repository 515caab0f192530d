// Stand-in for Plugin.Settings (Xam.Plugins.Settings), which no registry serves here: the
// settings interface that the app calls, with only the members it uses.
namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        T GetValueOrDefault<T>(string key, T defaultValue = default(T));
        bool AddOrUpdateValue<T>(string key, T value);
    }
}
