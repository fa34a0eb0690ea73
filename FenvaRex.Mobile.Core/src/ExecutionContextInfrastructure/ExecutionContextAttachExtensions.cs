using System;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;

namespace FenvaRex.Mobile.Core
{
    /// <summary>
    /// Attaches a value to an action's or command builder's execution context and hands the
    /// action or builder back, so attachments chain where it is built.
    /// </summary>
    public static class ExecutionContextAttachExtensions
    {
        public static T AttachDataContext<T>(this T holder, object dataContext) =>
            Attach(holder, ExecutionContextKeys.DataContext, dataContext);

        public static T AttachActionSource<T>(this T holder, ActionSource actionSource) =>
            Attach(holder, ExecutionContextKeys.ActionSource, actionSource);

        public static T AttachInvocationOrigin<T>(this T holder, InvocationOrigin invocationOrigin) =>
            Attach(holder, ExecutionContextKeys.InvocationOrigin, invocationOrigin);

        /// <summary>
        /// The busy state of the given owner shows the holder's long operations.
        /// </summary>
        public static T AttachBusyHandlerType<T>(this T holder, object busyHandler) =>
            Attach(holder, ExecutionContextKeys.BusyHandlerType, busyHandler as Type ?? busyHandler.GetType());

        private static T Attach<T, TValue>(T holder, string key, TValue value)
        {
            (holder as IExecutionContextHolder)?.ExecutionContext?.Attach(key, value);
            return holder;
        }
    }
}
