/*
 * Extends IPriceLsTableSubscriptionDataFactory with one extra method, RaiseLastUpdate, which takes
 * an entity id.
 */
using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;

namespace FenvaRex.Domain.Adapter.Service.Mocks
{
    public interface IPriceLsTableSubscriptionDataFactoryMock : IPriceLsTableSubscriptionDataFactory
    {
        void RaiseLastUpdate(int entityId);
    }
}
