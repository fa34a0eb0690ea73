using System;

namespace FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums
{
    /// <summary>
    /// Thrown by a switch over an enum (an action source, an invocation origin) for a value it has no case for.
    /// </summary>
    public class NotSupportedEnumException : NotSupportedException
    {
        public NotSupportedEnumException(Enum value)
            : base($"{value.GetType().Name}.{value} is not supported.")
        {
        }
    }
}
