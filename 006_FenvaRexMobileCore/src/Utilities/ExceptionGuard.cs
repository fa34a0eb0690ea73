using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security;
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
using ExceptionHandlingHardcodedValues = FenvaRex.Mobile.Domain.Exceptions.HardcodedValues.ExceptionHandling;
using LockHardcodedValues = FenvaRex.Mobile.Core.HardcodedValues.Lockouts;
using LoggingFrameworkHardcodedValues = FenvaRex.Mobile.LogginFramework.HardcodedValues.LoggingFramework;

namespace FenvaRex.Mobile.Core.Utilities
{
  /// <summary>
  /// Routes exceptions to registered handlers and passes each handler the context it accepts.
  /// </summary>
  public class ExceptionGuard : IExceptionGuard
  {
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
      ExceptionHandlers.Value.ForEach(handler => AssignContextIfValid(handler, context));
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
  }
}
