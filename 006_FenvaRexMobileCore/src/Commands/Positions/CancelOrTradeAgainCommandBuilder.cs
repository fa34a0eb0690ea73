using System.Reactive.Disposables;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Positions.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.NavigationResult.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Positions
{
    /// <summary>
    /// No constructor dependencies and only the long-operation flag is set; all other behaviour
    /// comes from the base class.
    /// </summary>
    public partial class CancelOrTradeAgainCommandBuilder
        : AsyncGuardedDataContextCommandBuilder<IPositionDetailsViewModel>, ICancelOrTradeAgainCommandBuilder
    {
        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CancelOrTradeAgainCommandBuilder()
        {
        }
    }
}
