/*
 * Describes one backdoor call as a type name, a method name and an optional argument, all fixed at
 * construction and exposed read-only.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.UITests.Backdoors.Common.Models
{
    public class BackdoorParameter
    {
        readonly string _typename;
        readonly string _methodname;
        /// <summary>
        /// Typed as object so any argument shape fits; it stays null when the caller passes no
        /// argument.
        /// </summary>
        readonly object _parameter;

        /// <summary>
        /// Stores the values as given, with no checks, so null or empty names come through
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BackdoorParameter(
            string typeName,
            string methodName,
            object parameter = null
        )
        {
            _typename = typeName;
            _methodname = methodName;
            _parameter = parameter;
        }

        public string TypeName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _typename; }
        }

        public string MethodName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _methodname; }
        }

        public object Parameter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _parameter; }
        }
    }
}
