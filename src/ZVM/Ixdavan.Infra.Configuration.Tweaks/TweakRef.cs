/*
 * Wraps a getter so each read of Value calls it again and returns the current value.
 */
using System;

namespace Ixdavan.Infra.Configuration.Tweaks
{
    public sealed class TweakRef<T>
    {
        public TweakRef(Func<T> valueGetter)
        {
            m_valueGetter = valueGetter;
        }

        public T Value => m_valueGetter();

        private readonly Func<T> m_valueGetter;
    }
}
