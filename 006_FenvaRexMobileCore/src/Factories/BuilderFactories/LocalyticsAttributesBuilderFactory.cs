namespace FenvaRex.Mobile.Core.Factories.BuilderFactories;

/// <summary>
/// Hands out ILocalyticsAttributesBuilder instances through the supplied factory delegate.
/// </summary>
public class LocalyticsAttributesBuilderFactory : BuilderFactory<ILocalyticsAttributesBuilder>, ILocalyticsAttributesBuilderFactory
{
    public LocalyticsAttributesBuilderFactory(Func<ILocalyticsAttributesBuilder> factory) : base(factory)
    {
    }
}
