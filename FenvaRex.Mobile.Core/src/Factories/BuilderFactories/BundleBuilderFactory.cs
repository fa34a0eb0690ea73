/*
 * Exposes IBundleBuilderFactory by passing the supplied delegate to the generic BuilderFactory
 * base, adding nothing itself.
 */
using FenvaRex.Mobile.Core.Builders.Interfaces;
using FenvaRex.Mobile.Core.Factories.BuilderFactories.Abstractions;
using FenvaRex.Mobile.Core.Factories.BuilderFactories.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.BuilderFactories;

public class BundleBuilderFactory : BuilderFactory<IBundleBuilder>, IBundleBuilderFactory
{
    public BundleBuilderFactory(Func<IBundleBuilder> factory) : base(factory)
    {
    }
}
