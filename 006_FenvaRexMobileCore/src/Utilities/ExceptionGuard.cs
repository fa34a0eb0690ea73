using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;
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
      try
      {
        await job();
      }
      catch (Exception exception)
      {
        await HandleException(sender, exception, pageName);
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
      try
      {
        return await job();
      }
      catch (Exception exception)
      {
        await HandleException(sender, exception, pageName);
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

    private async Task HandleException(object sender, Exception exception, string pageNameAtStart)
    {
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

      var handled = false;
      // A handler marked [ExceptionHandlerFor] takes only the failures of the types it names.
      foreach (var handler in ExceptionHandlers.Value.Where(h =>
        h.GetType().GetCustomAttribute<ExceptionHandlerForAttribute>(true) is not { } handlerFor || handlerFor.TypesToHandleOn.Any(type => type.IsInstanceOfType(sender))))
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
        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception).Throw();
      }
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
