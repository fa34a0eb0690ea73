namespace FenvaRex.Mobile.Core.Factories.BuilderFactories;

/// <summary>
/// Hands out IBundleBuilder instances through the supplied factory delegate.
/// </summary>
public class BundleBuilderFactory : BuilderFactory<IBundleBuilder>, IBundleBuilderFactory
{
    public BundleBuilderFactory(Func<IBundleBuilder> factory) : base(factory)
    {
    }
}
