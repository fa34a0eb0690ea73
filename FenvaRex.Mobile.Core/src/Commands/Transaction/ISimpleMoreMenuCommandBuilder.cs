using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Transaction
{
    /// <summary>
    /// Builds the command of SimpleMoreMenuCommandBuilder.
    /// </summary>
    public interface ISimpleMoreMenuCommandBuilder : IAsyncGuardedDataContextCommandBuilder<IAdvancedTicketStateHolder>
    {
    }
}
