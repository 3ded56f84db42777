using System;
using System.Collections.Concurrent;

using Ixdavan.Infra.Configuration.Tweaks;

namespace Ixdavan.Infra
{
    /// <summary>
    /// Holds one tweaks repository of each type, created on first use with the process's tweaks store.
    /// </summary>
    public static class Tweaks
    {
        public static T Get<T>() where T : TweaksRepositoryBase
        {
            return (T)s_repositories.GetOrAdd(typeof(T), type => (TweaksRepositoryBase)Activator.CreateInstance(type, s_store));
        }

        private static readonly ITweaksStore s_store = new EnvironmentTweaksStore();
        private static readonly ConcurrentDictionary<Type, TweaksRepositoryBase> s_repositories =
            new ConcurrentDictionary<Type, TweaksRepositoryBase>();
    }
}
