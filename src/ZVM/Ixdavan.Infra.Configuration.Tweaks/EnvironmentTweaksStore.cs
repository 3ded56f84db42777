using System;
using System.Globalization;

namespace Ixdavan.Infra.Configuration.Tweaks
{
    /// <summary>
    /// Tweaks store of the process: a tweak's value is the environment variable of the tweak's name when it is set,
    /// else its registered default. The value is read each time it is used.
    /// </summary>
    public class EnvironmentTweaksStore : ITweaksStore
    {
        public TweakRef<T> RegisterTweak<T>(string name, T defaultValue, string description)
        {
            return new TweakRef<T>(() => GetValue(name, defaultValue));
        }

        private static T GetValue<T>(string name, T defaultValue)
        {
            var value = Environment.GetEnvironmentVariable(name);
            if (value == null)
            {
                return defaultValue;
            }
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
