using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Options.Abstractions;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Validators;


namespace FenvaRex.Mobile.Core.Options
{
    /// <summary>
    /// Take-profit limit option; it adds no state and only passes on the base dirty check.
    /// </summary>
    public class TakeProfitSelectableTransactionOption : SelectableTransactionLimitOption, ITakeProfitSelectableTransactionOption
    {
        public override bool IsDirty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get
            {
                return base.IsDirty;
            }
        }
    }
}
