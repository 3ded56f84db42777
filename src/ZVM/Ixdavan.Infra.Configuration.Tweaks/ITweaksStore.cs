namespace Ixdavan.Infra.Configuration.Tweaks
{
    public interface ITweaksStore
    {
        /// <summary>
        /// registers a tweak
        /// </summary>
        /// <param name="name">the tweak's name</param>
        /// <param name="defaultValue">the value used when the tweak is not set</param>
        /// <param name="description">what the tweak does</param>
        /// <returns>a reference that reads the tweak's current value</returns>
        TweakRef<T> RegisterTweak<T>(string name, T defaultValue, string description);
    }
}
