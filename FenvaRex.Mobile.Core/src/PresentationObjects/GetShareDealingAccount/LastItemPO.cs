/*
 * Carries a single piece of text for the final item of a share dealing account promotion list,
 * fixed at construction.
 */
namespace FenvaRex.Mobile.Core.PresentationObjects.GetShareDealingAccount
{
    using System.Runtime.CompilerServices;
    using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

    public class LastItemPO : POBase
    {
        private readonly string lastItemText;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LastItemPO(string lastItemText)
        {
            this.lastItemText = lastItemText;
        }

        public string LastItemText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => lastItemText;
        }
    }
}
