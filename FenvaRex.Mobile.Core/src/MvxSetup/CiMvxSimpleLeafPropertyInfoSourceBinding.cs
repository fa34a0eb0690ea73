/*
 * Wraps the MvvmCross leaf property binding so that a failed cast while writing a bound value is
 * logged with its source and target names before the exception carries on upward.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.MvxSetup
{
  public class CiMvxSimpleLeafPropertyInfoSourceBinding : MvvmCross.Binding.Bindings.Source.Leaf.MvxSimpleLeafPropertyInfoSourceBinding
  {
    public CiMvxSimpleLeafPropertyInfoSourceBinding(object source, PropertyInfo propertyInfo)
      : base(source, propertyInfo)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void SetValue(object value)
    {
      try
      {
        base.SetValue(value);
      }
      catch (InvalidCastException ex)
      {
        MemberInfo memberInfo = Source.GetType().GetMember(PropertyInfo.Name)[0];
        // Source is logged as the runtime type plus the property name. Target uses the declaring
        // type of the first member found with that name, so an inherited property shows its base
        // class.
        Logger.Log(Logger.LogLevel.Information, Logger.Event.BindingError, (Exception) ex, new ValueTuple<LogField, object>(LogField.Source, (object) string.Format("{0}.{1}", (object) Source.GetType().Name, (object) PropertyInfo.Name)), new ValueTuple<LogField, object>(LogField.Target, (object) string.Format("{0}.{1}", (object) (memberInfo?.DeclaringType?.Name), (object) PropertyInfo.Name)));
        // A bare throw keeps the original stack trace, so the cast failure still reaches the
        // caller after logging.
        throw;
      }
    }
  }
}
