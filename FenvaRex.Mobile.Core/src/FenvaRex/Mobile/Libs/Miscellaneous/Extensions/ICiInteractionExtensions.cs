/*
 * Turns an interaction's Requested event into a Reactive Extensions subscription that calls a
 * handler; disposing the returned IDisposable detaches the handler from the event.
 */
using System;
using FenvaRex.Mobile.Core.Common;
using MvvmCross.Base;
using System.Reactive.Linq;

namespace FenvaRex.Mobile.Libs.Miscellaneous.Extensions
{
    public static class ICiInteractionExtensions
    {
        #region Members

        public static IDisposable CreateHandler(this ICiInteraction interaction, Action handler)
        {
            // A null interaction gives null, so callers must null-check the result before
            // disposing it.
            if (interaction == null)
            {
                return null;
            }

            // FromEventPattern attaches to Requested when Subscribe runs and detaches when the
            // subscription is disposed.
            return Observable.FromEventPattern(
                    x => interaction.Requested += x,
                    x => interaction.Requested -= x)
                .Subscribe(_ => handler());
        }

        public static IDisposable CreateHandler<T>(this ICiInteraction<T> interaction, Action<T> handler)
        {
            if (interaction == null)
            {
                return null;
            }

            // The handler receives the request value unwrapped from MvxValueEventArgs.
            return Observable.FromEventPattern<MvxValueEventArgs<T>>(x => interaction.Requested += x, x => interaction.Requested -= x)
                .Subscribe(pattern => handler(pattern.EventArgs.Value));
        }

        #endregion Members
    }
}
