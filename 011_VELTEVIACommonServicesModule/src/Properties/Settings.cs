using System.Configuration;

namespace VELTEVIA.CommonServicesModule.Properties
{
    /// <summary>
    /// The settings are read and written by <see cref="UserSettingsProvider"/>, which keeps a
    /// user's changes under Mono too.
    /// </summary>
    [SettingsProvider(typeof(UserSettingsProvider))]
    internal sealed partial class Settings
    {
    }
}
