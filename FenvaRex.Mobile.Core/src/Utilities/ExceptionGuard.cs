using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Libs.Miscellaneous.Extensions;
using Microsoft.AppCenter.Crashes;
using MvvmCross;
using Xamarin.Essentials;

namespace FenvaRex.Mobile.Core.Utilities
{
  /// <summary>
  /// Routes exceptions to registered handlers and passes each handler the context it accepts.
  /// </summary>
  public class ExceptionGuard : IExceptionGuard
  {
    private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
    private readonly IExceptionHandlingActionFactory _exceptionHandlingActionFactory;
    private readonly INavigationInformationService _navigationInformationService;

    /// <summary>
    /// The senders whose guards the running job is inside, the innermost first.
    /// </summary>
    private static readonly AsyncLocal<GuardedSender> CurrentSender = new AsyncLocal<GuardedSender>();

    private sealed record GuardedSender(object Sender, GuardedSender Outer);

    /// <summary>
    /// Whether the guarded job running now, or one that runs it, is a <typeparamref name="TSender"/>'s.
    /// </summary>
    public static bool IsRunningWithin<TSender>()
    {
      for (var guarded = CurrentSender.Value; guarded != null; guarded = guarded.Outer)
      {
        if (guarded.Sender is TSender)
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Handlers arrive lazily, so none is resolved until the first context is set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ExceptionGuard(Lazy<IEnumerable<IExceptionHandler>> handlers,
      IExceptionHandlingActionFactory exceptionHandlingActionFactory,
      INavigationInformationService navigationInformationService)
    {
      ExceptionHandlers = handlers;
      _exceptionHandlingActionFactory = exceptionHandlingActionFactory;
      _navigationInformationService = navigationInformationService;
    }

    public Lazy<IEnumerable<IExceptionHandler>> ExceptionHandlers { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    /// <summary>
    /// Runs the job; an exception is offered to the handlers in turn until one finishes the
    /// handling, and is thrown on when none can handle it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public async Task Guard(object sender, Func<Task> job, Func<Task> onFinally = null, Func<Task> onException = null)
    {
      var pageName = await _navigationInformationService.GetCurrentPageName();
      var outer = CurrentSender.Value;
      CurrentSender.Value = new GuardedSender(sender, outer);
      try
      {
        await job();
      }
      catch (Exception exception)
      {
        await HandleException(sender, exception, pageName, outer);
        if (onException != null)
        {
          await onException();
        }
      }
      finally
      {
        if (onFinally != null)
        {
          await onFinally();
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public async Task<TResult> Guard<TResult>(object sender, Func<Task<TResult>> job, Func<Task> onFinally = null, Func<Task<TResult>> onException = null)
    {
      var pageName = await _navigationInformationService.GetCurrentPageName();
      var outer = CurrentSender.Value;
      CurrentSender.Value = new GuardedSender(sender, outer);
      try
      {
        return await job();
      }
      catch (Exception exception)
      {
        await HandleException(sender, exception, pageName, outer);
        return onException != null ? await onException() : default;
      }
      finally
      {
        if (onFinally != null)
        {
          await onFinally();
        }
      }
    }

    private async Task HandleException(object sender, Exception thrown, string pageNameAtStart, GuardedSender outer)
    {
      // Refit hands on a request that got no answer wrapped in its ApiRequestException: the handlers take what the request threw.
      var exception = thrown is Refit.ApiRequestException { InnerException: { } requestFailure } ? requestFailure : thrown;
      var actionSource = sender is IExecutionContextHolder holder && holder.ExecutionContext != null
        ? holder.ExecutionContext.Retrieve(ExecutionContextKeys.ActionSource, ActionSource.Unknown)
        : ActionSource.Unknown;
      var wasPageChanged = pageNameAtStart != await _navigationInformationService.GetCurrentPageName();
      var handlingAction = _exceptionHandlingActionFactory.Create(exception, actionSource, wasPageChanged);
      // The failures of an action marked [IgnoreAnyException] are only logged.
      if (sender?.GetType().IsDefined(typeof(IgnoreAnyExceptionAttribute), true) == true)
      {
        Logger.Debug(exception);
        return;
      }

      // An action's failure that no handler of the action's own takes goes up to the guard of an outer sender (the
      // command or action that runs it) when a handler of that sender's own takes it.
      if (sender is FenvaRex.Mobile.Core.Actions.Base.Interfaces.IAction && !await AnyOwnHandlerCanHandle(sender, exception))
      {
        for (var guarded = outer; guarded != null; guarded = guarded.Outer)
        {
          if (await AnyOwnHandlerCanHandle(guarded.Sender, exception))
          {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(thrown).Throw();
          }
        }
      }

      // The handlers of the sender's own that act on a screen get the screen the sender works for (its data context).
      if (sender is IExecutionContextHolder { ExecutionContext: { } executionContext } && executionContext.TryRetrieve(ExecutionContextKeys.DataContext, out var dataContext))
      {
        foreach (var handler in ExceptionHandlers.Value.Where(h => IsOwnHandler(h, sender)))
        {
          AssignContextIfValid(handler, dataContext);
        }
      }

      var handled = false;
      // A handler marked [ExceptionHandlerFor] takes only the failures of the types it names, or of a type marked
      // [HandledBy] with it.
      foreach (var handler in ExceptionHandlers.Value.Where(h =>
        h.GetType().GetCustomAttribute<ExceptionHandlerForAttribute>(true) is null || IsOwnHandler(h, sender)))
      {
        if (!await handler.CanHandle(exception))
        {
          continue;
        }

        handled = true;
        await handler.Handle(handlingAction);
        if (handlingAction.HandlingShouldFinish)
        {
          break;
        }
      }

      if (!handled)
      {
        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(thrown).Throw();
      }
    }

    /// <summary>
    /// Whether the handler is one of the sender's own: its [ExceptionHandlerFor] names the sender's type, or the
    /// sender's [HandledBy] names the handler.
    /// </summary>
    private static bool IsOwnHandler(IExceptionHandler handler, object sender) =>
      handler.GetType().GetCustomAttribute<ExceptionHandlerForAttribute>(true) is { } handlerFor && handlerFor.TypesToHandleOn.Any(type => type.IsInstanceOfType(sender))
      || sender?.GetType().GetCustomAttribute<HandledByAttribute>(true)?.Source == handler.GetType();

    private async Task<bool> AnyOwnHandlerCanHandle(object sender, Exception exception)
    {
      foreach (var handler in ExceptionHandlers.Value.Where(h => IsOwnHandler(h, sender)))
      {
        if (await handler.CanHandle(exception))
        {
          return true;
        }
      }

      return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetContextFor<THandler>(object context) where THandler : IExceptionHandler
    {
      // Only the first handler assignable to THandler gets the context; any later match of the
      // same type is left untouched.
      var exceptionHandler = ExceptionHandlers.Value.FirstOrDefault(h => h is THandler);
      // A missing handler is logged and skipped rather than thrown, so callers need not guard the
      // call.
      if (exceptionHandler is null)
      {
        Logger.Error("SetContextFor exceptionHandler: null, type: {type}", typeof(THandler));
        return;
      }

      AssignContextIfValid(exceptionHandler, context);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AssignContextToValidExceptionHandlers(object context)
    {
      // Every handler is offered the same context; each keeps its previous context if it rejects
      // this one.
      foreach (var handler in ExceptionHandlers.Value)
      {
        AssignContextIfValid(handler, context);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AssignContextIfValid(IExceptionHandler exceptionHandler, object context)
    {
      // The handler decides what it accepts, and a rejected context leaves the current one in
      // place.
      if (exceptionHandler.IsValidContext(context))
      {
        exceptionHandler.Context = context;
      }
    }
  
    public void Report(Exception exception)
    {
      Logger.Error(exception);
    }

    public void Analyze(Exception exception)
    {
      Logger.Warn(exception);
    }
  }
}
