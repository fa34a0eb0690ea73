/*
 * Marker attribute that carries no data; the default exception handlers here are tagged with it.
 */
using System;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Attributes
{
    public class DefaultExceptionHandlerAttribute
        : Attribute
    {
        #region Constructors

        public DefaultExceptionHandlerAttribute()
        {
        }

        #endregion
    }
}
