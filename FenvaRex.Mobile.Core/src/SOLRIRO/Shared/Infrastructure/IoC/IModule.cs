/*
 * Contract for a unit that registers its services into a DryIoc container.
 */
using DryIoc;

namespace SOLRIRO.Shared.Infrastructure.IoC
{
    public interface IModule
    {
        void Load(IContainer container);
    }
}
