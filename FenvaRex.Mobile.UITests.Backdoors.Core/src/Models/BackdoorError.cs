/*
 * Error holder for subclasses, set once and read through the Error property.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.UITests.Backdoors.Common.Models
{
    public class BackdoorError
    {
        readonly string _error;

        /// <summary>
        /// Json.NET matches the error argument to the Error field by name; if that field is
        /// missing, the value stays null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Newtonsoft.Json.JsonConstructor]
        protected BackdoorError(
            string error = null
        )
        {
            _error = error;
        }

        public string Error {
            [MethodImpl (MethodImplOptions.NoInlining)]
            get { return _error; }
        }
    }
}
