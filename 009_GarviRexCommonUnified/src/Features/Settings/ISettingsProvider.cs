/*
 * Reads a setting by string key as raw text, a bool, or a nullable int or decimal, and saves a
 * value as text.
 */
namespace GarviRex.Common.Unified.Features.Settings
{
    public interface ISettingsProvider
    {
        string GetSettingValueByKey(string key);
        bool GetBoolSettingByKey(string key);
        int? GetIntSettingByKey(string key);
        decimal? GetDecimalSettingByKey(string key);
        void SaveSetting(string key, string value);
    }
}
