/*
 * Exposes two application-scoped update URLs through ApplicationSettingsBase, with localhost
 * defaults that the config file can override; VersiyonBilgisi reads VersiyonPath.
 */
using System.Configuration;

namespace CivataUretim.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = new Settings();

        [ApplicationScopedSetting, DefaultSettingValue("http://127.0.0.1:8000/CivataUretim.exe")]
        public string DosyaIndirmePath { get { return (string)this["DosyaIndirmePath"]; } }

        [ApplicationScopedSetting, DefaultSettingValue("http://127.0.0.1:8000/versiyon.txt")]
        public string VersiyonPath { get { return (string)this["VersiyonPath"]; } }
    }
}
