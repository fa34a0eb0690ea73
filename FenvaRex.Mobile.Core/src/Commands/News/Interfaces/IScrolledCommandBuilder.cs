using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.News.Interfaces
{
    /// <summary>
    /// Builds the command of ScrolledCommandBuilder.
    /// </summary>
    public interface IScrolledCommandBuilder : IAsyncGuardedDataContextCommandBuilder<INewsPO, bool>
    {
    }
}
