/*
 * Exposes ILocalyticsAttributesBuilder creation behind ILocalyticsAttributesBuilderFactory by
 * handing the supplied delegate to the generic BuilderFactory base, adding no members of its own.
 */
using FenvaRex.Mobile.Core.Builders.Interfaces;
using FenvaRex.Mobile.Core.Factories.BuilderFactories.Abstractions;
using FenvaRex.Mobile.Core.Factories.BuilderFactories.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.BuilderFactories;

/// <summary>
/// Hands out ILocalyticsAttributesBuilder instances through the supplied factory delegate.
/// </summary>
public class LocalyticsAttributesBuilderFactory : BuilderFactory<ILocalyticsAttributesBuilder>, ILocalyticsAttributesBuilderFactory
{
    /// <summary>
    /// The delegate goes to the base unchanged, with no null check here.
    /// </summary>
    public LocalyticsAttributesBuilderFactory(Func<ILocalyticsAttributesBuilder> factory) : base(factory)
    {
    }
}
