namespace Ixdavan.Infra.Configuration.Tweaks
{
    /// <summary>
    /// A group of tweaks, registered in the given store by the derived class's constructor.
    /// </summary>
    public abstract class TweaksRepositoryBase
    {
        protected TweaksRepositoryBase(ITweaksStore store)
        {
        }
    }
}
