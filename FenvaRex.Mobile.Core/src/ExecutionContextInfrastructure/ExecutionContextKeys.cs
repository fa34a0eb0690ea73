/*
 * String keys for values attached to an execution context. Each key equals its constant's own
 * name; for example, ActionSource gives "ActionSource". That makes two of the keys match the names
 * of enums imported here.
 */
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;

namespace FenvaRex.Mobile.Core.ExecutionContextInfrastructure
{
    public static class ExecutionContextKeys
    {
        public const string DataContext = nameof(DataContext);
        public const string ActionSource = nameof(ActionSource);
        public const string BusyHandlerType = nameof(BusyHandlerType);
        public const string CanExecute = nameof(CanExecute);
        public const string PayloadProvider = nameof(PayloadProvider);
        public const string ReturnValueProvider = nameof(ReturnValueProvider);
        public const string InvocationOrigin = nameof(InvocationOrigin);
    }
}
