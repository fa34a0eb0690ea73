using System;
using System.Linq;
using System.Reflection;
using FenvaRex.Domain.Extensions;
using FenvaRex.Mobile.Core.Attributes;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Source.Leaf;
using MvvmCross.Binding.Extensions;
using MvvmCross.Exceptions;

namespace FenvaRex.Mobile.Core.MvxSetup
{
    /// <summary>
    /// Leaf source binding that lets a decimal property marked with DecimalForceSetValueAttribute
    /// be written again with an equal value.
    /// </summary>
    public class CiMvxSimpleLeafPropertyInfoSourceBinding : MvxSimpleLeafPropertyInfoSourceBinding
    {
        public CiMvxSimpleLeafPropertyInfoSourceBinding(object source, PropertyInfo propertyInfo)
            : base(source, propertyInfo)
        {
        }

        /// <summary>
        /// Sets the source value in case the source property is decimal and has attribute <see cref="DecimalForceSetValueAttribute"/> applied.<br/>
        /// Forces setting the source value in case the previous input value was decimal with more than 2 fraction digits and now the
        /// source value is the same, but corrected to the allowed 2 fraction digits.<br/>
        /// The method forces setting the source value by sending property changed notification event.<br/>
        /// In case the decimal attribute isn't defined on the source, the default Mvx set value method is executed.
        /// </summary>
        public override void SetValue(object value)
        {
            if (PropertyInfo is null)
            {
                MvxBindingLog.Warning("SetValue ignored in binding - source property {0} is missing", PropertyName);
                return;
            }

            if (!PropertyInfo.CanWrite)
            {
                MvxBindingLog.Warning("SetValue ignored in binding - target property {0}.{1} is readonly",
                    PropertyInfo.DeclaringType?.Name, PropertyName);
                return;
            }

            try
            {
                // Converts the incoming value to the property type before any comparison, so
                // equality is checked on the converted value.
                var safeValue = PropertyInfo.PropertyType.MakeSafeValue(value);

                // For marked properties an equal value is still written unless it is a decimal
                // with no fraction digits, so input such as 1.239 corrected back to an equal
                // stored value gets rewritten and the view refreshes.
                if (PropertyInfo.CustomAttributes.Any(x =>
                        x.AttributeType == typeof(DecimalForceSetValueAttribute)))
                {
                    // Prevents update of oversized decimal value if the value is the same after correction to the standard length 
                    if (EqualsCurrentValue(safeValue) && safeValue is decimal dec)
                        if (dec.GetDecimalFractionCount() == 0) // 0 = correct format, do not correct
                            return;

                    PropertyInfo.SetValue(Source, safeValue, PropertyIndexParameters());
                }
                else
                {
                    // Unmarked properties skip writing an equal value, so no redundant change
                    // notification is raised.
                    if (EqualsCurrentValue(safeValue))
                        return;

                    PropertyInfo.SetValue(Source, safeValue, PropertyIndexParameters());
                }
            }
            catch (Exception exc)
            {
                // Conversion or setter failures are logged and swallowed, so a bad input never
                // throws out of the binding.
                MvxBindingLog.Error($"SetValue failed with exception - {exc.ToLongString()}");
            }
        }
    }
}
