/*
 * Assigns a value to the property named by a lambda such as () => obj.Prop by walking the
 * expression tree. It evaluates the object that owns the property, then sets the property through
 * reflection.
 */
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Preferences.Interfaces;
using FenvaRex.Mobile.Core.Actions.Preferences.Parameters;

namespace FenvaRex.Mobile.Core.Actions.Preferences
{
    public class SetSettingAction<T> : GuardedAction<SetSettingParameter<T>>, ISetSettingAction<T>

    {
        public SetSettingAction()
        {
        }

        /// <summary>
        /// Sets the property the expression names to the parameter's value.
        /// </summary>
        protected override Task Execute(SetSettingParameter<T> parameter, CancellationToken cancellationToken = default)
        {
            // The lambda body must be a member access; any other body throws InvalidCastException
            // here, and a field in place of a property fails at the PropertyInfo cast.
            var member = (MemberExpression)parameter.Expression.Body;
            // For () => obj.Prop the inner expression obj is compiled and run to get the instance;
            // a static property has no inner expression, so the owner is null.
            var owner = member.Expression == null ? null : Expression.Lambda(member.Expression).Compile().DynamicInvoke();
            ((PropertyInfo)member.Member).SetValue(owner, parameter.SettingValue);
            return Task.CompletedTask;
        }
    }
}
