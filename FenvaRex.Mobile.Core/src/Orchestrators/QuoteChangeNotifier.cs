using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using FenvaRex.Domain.ChangesNotifications;

namespace FenvaRex.Mobile.Core.Orchestrators
{
	/// <summary>
	/// Hands a quote's change to the handlers subscribed, between StartObservering and StopObservering.
	/// </summary>
	public class QuoteChangeNotifier
	{
		private readonly List<Action<QuoteChange>> _handlers = new List<Action<QuoteChange>>();
		private bool _isObserving;

		public void StartObservering() => _isObserving = true;

		public void StopObservering() => _isObserving = false;

		/// <summary>
		/// The handler gets the changes until the result is disposed.
		/// </summary>
		public IDisposable WeakSubscribe<TChange>(Action<TChange> handler) where TChange : QuoteChange
		{
			Action<QuoteChange> subscription = change => handler((TChange)change);
			lock (_handlers)
				_handlers.Add(subscription);
			return Disposable.Create(() =>
			{
				lock (_handlers)
					_handlers.Remove(subscription);
			});
		}

		public void Notify(QuoteChange change)
		{
			if (!_isObserving)
				return;

			Action<QuoteChange>[] handlers;
			lock (_handlers)
				handlers = _handlers.ToArray();
			foreach (var handler in handlers)
				handler(change);
		}
	}
}
