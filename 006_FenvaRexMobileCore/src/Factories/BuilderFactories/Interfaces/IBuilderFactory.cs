namespace FenvaRex.Mobile.Core.Factories.BuilderFactories.Interfaces
{
    /// <summary>
    /// Hands out a new builder on each call.
    /// </summary>
    public interface IBuilderFactory<out T>
    {
        T Create();
    }
}
