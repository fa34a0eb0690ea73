/*
 * Turns position change events into a stream of summed Money. Each subscriber attaches one handler
 * to every position. It then receives a fresh sum on subscription and after every change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Base;
using FenvaRex.Domain.Models.Interfaces;

namespace SOLRIRO.Markets.Application.Services
{
    /// <summary>
    /// Sums one amount of each position's last change: the current sum first, then a new sum
    /// after each change of any of the positions, for as long as it is listened to.
    /// </summary>
    public abstract class PositionsChangeObserverBase
    {
        protected IObservable<Money> Observe(IEnumerable<IPosition> positions, Func<IPositionChange, Money> amount, decimal additionalAmount)
        {
            // Materialized once, so subscribing and unsubscribing walk the same positions even
            // when the source enumerable is lazy.
            var list = positions.ToList();
            return Observable.Create<Money>(observer =>
            {
                void Publish()
                {
                    var amounts = list.Select(position => position.LastValue == null ? default : amount(position.LastValue)).ToList();
                    // Nothing is emitted while every amount is empty.
                    if (amounts.All(money => money.IsEmpty))
                    {
                        return;
                    }

                    // The currency comes from the first non-empty amount. For example, amounts 10
                    // and -4 with additionalAmount 2 give 8.
                    observer.OnNext(new Money(amounts.Sum(money => money.Value) + additionalAmount,
                        amounts.First(money => !money.IsEmpty).Currency));
                }

                EventHandler<IPositionChange> handler = (sender, change) => Publish();
                foreach (var position in list)
                {
                    ((ISubscriptionWrapper<IMarket, PriceChange, IPositionChange>)position).ValueChanged += handler;
                }

                // Published after the handlers are attached, so the subscriber receives the
                // current sum first.
                Publish();
                // Disposing detaches the shared handler from every position in the same list.
                return Disposable.Create(() =>
                {
                    foreach (var position in list)
                    {
                        ((ISubscriptionWrapper<IMarket, PriceChange, IPositionChange>)position).ValueChanged -= handler;
                    }
                });
            });
        }
    }
}
