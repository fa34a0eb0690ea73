/*
 * Exposes a read-more action as a bindable async command for a share dealing account promotion
 * screen.
 */
namespace FenvaRex.Mobile.Core.PresentationObjects.GetShareDealingAccount
{
    using System.Runtime.CompilerServices;
    using FenvaRex.Mobile.Core.Actions.PromoScreen.GetShareDealingAccount.Interfaces;
    using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
    using MvvmCross.Commands;

    public class ReadMorePO : POBase
    {
        private readonly IMvxAsyncCommand navigateToReadMore;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReadMorePO(IOpenReadMoreLinkAction openReadMoreLinkAction)
        {
            // Built once per instance. Every execution calls ExecuteGuarded and hands its task to
            // the command to await.
            navigateToReadMore = new MvxAsyncCommand(() => openReadMoreLinkAction.ExecuteGuarded());
        }

        public IMvxAsyncCommand NavigateToReadMore
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => navigateToReadMore;
        }

    }
}
