/*
 * Fixes the builder factory to the attributes builder type, adding no members.
 */
using FenvaRex.Mobile.Core.Builders.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.BuilderFactories.Interfaces
{
    public interface ILocalyticsAttributesBuilderFactory : IBuilderFactory<ILocalyticsAttributesBuilder>
    {
    }
}
