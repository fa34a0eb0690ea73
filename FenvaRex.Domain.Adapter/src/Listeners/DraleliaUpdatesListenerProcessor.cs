/*
 * Base class that batches change notifications from one subscription and passes them to registered
 * listeners. The first AddChangesListener creates the subscription, and each change it raises is
 * queued and handed to a throttler. The throttled ProcessUpdatesAsync drains the queue, reports
 * each change as delivered to the undelivered-updates handler, raises ChangesArrived with the
 * newest change, and awaits every listener's DraleliaUpdatesDelivered. Separately, timeouts from
 * the handler are forwarded to every non-null listener. Subclasses supply the subscription, the
 * change ids and the parameter objects.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Common;
using SOLRIRO.Shared.Abstractions.Pools.Abstractions;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.ChangesNotifications;
using FenvaRex.Domain.Listeners.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Subscriptions.Base;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Extensions;

namespace FenvaRex.Domain.Adapter.Listeners
{
  [ManualIoCRegistration]
  public abstract class DraleliaUpdatesListenerProcessor<TSubscription, TChange> : TasksSafeOperator, IDraleliaUpdatesListenerProcessor<TChange> where TSubscription: ISubscription<TSubscription,TChange>  where TChange : IOriginAware
  {
    #region fields
    private readonly IDraleliaUndeliveredUpdatesHandler _draleliaUndeliveredUpdatesHandler;
    /// <summary>
    /// Concurrent because subscription events enqueue while a throttled run may be draining the
    /// queue.
    /// </summary>
    private readonly ConcurrentQueue<TChange> _updatesQueue;
    private readonly IList<IDraleliaChangeListener> _changesListeners;
    private readonly FunctionThrottler _updateThrottler;
    /// <summary>
    /// Starts false, so no batch is processed until it is set true; queued changes wait until then.
    /// </summary>
    private bool _shouldReactOnUpdates;
    #endregion

    #region events
    public event EventHandler<TChange> ChangesArrived;
    #endregion

    #region properties
    public bool ShouldReactOnUpdates
    {
      [MethodImpl( MethodImplOptions.NoInlining )]get { return _shouldReactOnUpdates; }
      [MethodImpl( MethodImplOptions.NoInlining )]set { _shouldReactOnUpdates = value; }
    }
    /// <summary>
    /// Null until the first listener is added, which is how AddChangesListener knows whether to
    /// subscribe.
    /// </summary>
    protected TSubscription Subscription { get; private set; }
    protected ITimeSpanProvider TimeSpanProvider { get; }
    #endregion

    #region constructor
    [MethodImpl( MethodImplOptions.NoInlining )]
    protected DraleliaUpdatesListenerProcessor(ITimeSpanProvider timeSpanProvider, IDraleliaUndeliveredUpdatesHandler draleliaUndeliveredUpdatesHandler, ITaskFactory taskFactory)
    {
      TimeSpanProvider = timeSpanProvider;
      _changesListeners = new List<IDraleliaChangeListener>();
      _draleliaUndeliveredUpdatesHandler = draleliaUndeliveredUpdatesHandler;
      _updatesQueue = new ConcurrentQueue<TChange>();
      // The throttler calls ProcessUpdatesAsync, so bursts of changes are handled together rather
      // than one call per change.
      _updateThrottler = new FunctionThrottler(taskFactory, ProcessUpdatesAsync, TimeSpan.FromMilliseconds(2000));

      // Timeouts are forwarded from construction onward, whether or not a subscription exists yet.
      draleliaUndeliveredUpdatesHandler.UndeliveredUpdateTimeout += DraleliaUndeliveredUpdatesHandlerOnUndeliveredUpdateTimeout;
    }
    #endregion

    #region public methods
    [MethodImpl( MethodImplOptions.NoInlining )]
    public virtual void AddChangesListener( IDraleliaChangeListener listener )
    {
      // Duplicates are allowed, so a listener added twice is called twice.
      _changesListeners.Add( listener );

      // Only one subscription is ever created, and removing every listener does not drop it; runs
      // then return early because the listener count is zero.
      if( Subscription != null )
        return;
      
      Subscribe();
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    public void RemoveChangesListener( IDraleliaChangeListener listener )
    {
      _changesListeners.Remove( listener );
    }
    #endregion

    #region abstract methods
    [MethodImpl( MethodImplOptions.NoInlining )]
    protected abstract TSubscription CreateSubscription();

    [MethodImpl( MethodImplOptions.NoInlining )]
    protected abstract string GetId( TChange change );

    [MethodImpl( MethodImplOptions.NoInlining )]
    protected abstract IDraleliaUpdatesDeliveredParams GetDraleliaUpdatesDeliveredParameter( List<TChange> changes );

    [MethodImpl( MethodImplOptions.NoInlining )]
    protected abstract IDraleliaUpdatesUndeliveredParameter GetDraleliaUpdatesUndeliveredParameter( IDraleliaUndeliveredOrderData parameter );

    #endregion

    #region private methods
    [MethodImpl( MethodImplOptions.NoInlining )]
    private void Subscribe()
    {
      Subscription = CreateSubscription();
      // Attaching the first handler subscribes the subscription with its manager.
      Subscription.ValueChanged += SubscriptionOnValueChanged;
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    private void SubscriptionOnValueChanged( object sender, TChange e )
    {
      _updatesQueue.Enqueue( e );
      // The throttle task is discarded so the event handler returns at once.
      _ = _updateThrottler.Throttle();
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    private	async Task ProcessUpdatesAsync()
    {
      var allItems = new List<TChange>();

      // Returning before the dequeue leaves queued changes in place for a later run.
      if( !_shouldReactOnUpdates || _changesListeners.Count == 0 )
        return;

      while( _updatesQueue.TryDequeue( out var change ) )
      {
        allItems.Add( change );
      }

      // The parameter is built from the whole drained batch before any change is marked delivered.
      var draleliaUpdatesDeliveredParams = GetDraleliaUpdatesDeliveredParameter( allItems );
      // Every delivered change stops its undelivered timeout.
      foreach( var change in allItems )
        _draleliaUndeliveredUpdatesHandler.DraleliaUpdateDelivered( GetId( change ) );

      // Last() throws on an empty batch, which happens if an earlier run already drained the
      // queue. Only the newest change reaches ChangesArrived; listeners get the delivered batch.
      ChangesArrived?.Invoke(this, allItems.Last());
      // Listeners run concurrently; WhenAll waits for all of them and then rethrows any fault. The
      // null filter and ToList copy make a snapshot of the listener list first.
      await Task.WhenAll( _changesListeners.Where( l => l != null ).ToList().Select( l => l.DraleliaUpdatesDelivered( draleliaUpdatesDeliveredParams ) ) );
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    private void DraleliaUndeliveredUpdatesHandlerOnUndeliveredUpdateTimeout( object sender, IDraleliaUndeliveredOrderData e )
    {
      // One parameter object is built and shared by every listener.
      var draleliaUpdatesUndeliveredParameter = GetDraleliaUpdatesUndeliveredParameter( e );

      // The ToList copy means a listener added or removed during the loop does not change the
      // iteration.
      foreach( var listener in _changesListeners.Where( l => l != null ).ToList() )
        listener.OnUndeliveredUpdateTimeout( draleliaUpdatesUndeliveredParameter );
    }
    #endregion
  }
}
