/*
 * Carries an expression naming a property and the value to assign to it; both are set once by the
 * constructor and only read after that.
 */
using System;
using System.Linq.Expressions;

namespace FenvaRex.Mobile.Core.Actions.Preferences.Parameters
{
    public class SetSettingParameter<T>
    {
        private readonly Expression<Func<T>> _expression;
        private readonly T _settingValue;

        public SetSettingParameter(Expression<Func<T>> expression, T settingValue)
        {
            _expression = expression;
            _settingValue = settingValue;
        }

        public Expression<Func<T>> Expression => _expression;

        public T SettingValue => _settingValue;
    }
}
