using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.Portfolio
{
    /// <summary>
    /// Adds a net flag for the open-positions menu to the shared portfolio menu parameters.
    /// </summary>
    public class OpenPositionsMoreMenuParams : PortfolioItemMoreMenuParams
    {
        /// <summary>
        /// No code shown assigns this field, so the flag keeps its default value.
        /// </summary>
        private readonly bool _itemsInNet;

        public bool ItemsInNet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _itemsInNet;
        }
    }
}
