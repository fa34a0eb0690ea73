/*
 * Base for objects that follow an execution context. Inject stores the context and weakly
 * subscribes to its Attached event, and each attached value is sent by its key to a virtual hook.
 * The base hooks record the busy handler type and the invocation origin in properties, while the
 * action source hook does nothing unless overridden. Inject must run before any of these
 * properties is set, and keys other than the three handled here are ignored.
 */
using System;
using MvvmCross.WeakSubscription;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;

namespace FenvaRex.Mobile.Core.ExecutionContextInfrastructure
{
    public abstract class ExecutionContextHolder : IExecutionContextHolder, IInjector<IExecutionContext>
    {
        private IExecutionContext _executionContext;

        /// <summary>
        /// Holds the weak subscription made in Inject, which is the only place it is set.
        /// </summary>
        private IDisposable? _attachedSubscription;

        public IExecutionContext ExecutionContext { get; private set; }
        public InvocationOrigin InvocationOrigin { get; private set; }

        /// <summary>
        /// The busy handler that shows this holder's long operations; null until one is attached.
        /// </summary>
        protected Type BusyHandlerType { get; private set; }

        public void Inject(IExecutionContext service)
        {
            // The public property and the private field both point to the same context.
            ExecutionContext = _executionContext = service;
            _attachedSubscription = _executionContext.WeakSubscribe<IExecutionContext, AttachedOnExecutionContextEventArgs>(
                nameof(IExecutionContext.Attached), OnAttachedOnExecutionContext);
        }

        protected virtual void OnAttachedOnExecutionContext(IExecutionContext sender, AttachedOnExecutionContextEventArgs e)
        {
            switch (e.Key)
            {
                case ExecutionContextKeys.ActionSource:
                    // Each cast throws if the value under its key has another type; unboxing a
                    // null value into one of the enum types also throws.
                    var actionSource = (ActionSource) e.Value;
                    OnActionSourceAttached(actionSource);
                    break;
                case ExecutionContextKeys.BusyHandlerType:
                    var busyHandlerType = (Type) e.Value;
                    OnBusyHandlerAttached(busyHandlerType);
                    break;
                case ExecutionContextKeys.InvocationOrigin:
                    var invocationOrigin = (InvocationOrigin) e.Value;
                    OnInvocationOriginAttached(invocationOrigin);
                    break;
            }
        }

        #region Event handlers

        /// <summary>
        /// Empty hook: unlike the other two hooks, the base does not store an attached action
        /// source.
        /// </summary>
        protected virtual void OnActionSourceAttached(ActionSource actionSource)
        {
        }

        protected virtual void OnBusyHandlerAttached(Type busyHandlerType)
        {
            BusyHandlerType = busyHandlerType;
        }

        protected virtual void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
        {
            InvocationOrigin = invocationOrigin;
        }

        #endregion

        #region    Private methods

        /// <summary>
        /// Adapter with the object-sender signature that WeakSubscribe needs; it casts the sender
        /// and forwards to the virtual overload.
        /// </summary>
        private void OnAttachedOnExecutionContext(object sender, AttachedOnExecutionContextEventArgs e) =>
            OnAttachedOnExecutionContext((IExecutionContext) sender, e);

        #endregion
    }
}
