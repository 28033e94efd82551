using System.Configuration;

namespace Presentation.Properties
{
    /// <summary>
    /// What this machine remembers between runs: the user, the waiter's name and the printers.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting, DefaultSettingValue("00000000-0000-0000-0000-000000000000")]
        public Guid IdUtente { get => (Guid)this[nameof(IdUtente)]; set => this[nameof(IdUtente)] = value; }

        /// <summary>
        /// The user of this run only, when the credentials are not to be kept.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("00000000-0000-0000-0000-000000000000")]
        public Guid IdUtenteProvvisorio { get => (Guid)this[nameof(IdUtenteProvvisorio)]; set => this[nameof(IdUtenteProvvisorio)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Cameriere { get => (string)this[nameof(Cameriere)]; set => this[nameof(Cameriere)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string StampantePortate { get => (string)this[nameof(StampantePortate)]; set => this[nameof(StampantePortate)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string StampanteBevande { get => (string)this[nameof(StampanteBevande)]; set => this[nameof(StampanteBevande)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string StampanteCassa { get => (string)this[nameof(StampanteCassa)]; set => this[nameof(StampanteCassa)] = value; }
    }
}

namespace Presentation
{
    /// <summary>
    /// The name most of the program uses for the same settings.
    /// </summary>
    internal static class LocalSettings
    {
        public static Properties.Settings Default => Properties.Settings.Default;
    }
}
