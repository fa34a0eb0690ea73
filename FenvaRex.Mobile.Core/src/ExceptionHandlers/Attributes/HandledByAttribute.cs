/*
 * Class-level attribute that records one type as its Source. The constructor stores the given type
 * unchanged, null included.
 */
using System;
using SOLRIRO.FenvaRex.Common.Handlers.Base.Interfaces;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class HandledByAttribute
        : Attribute
    {
        #region Properties

        public Type Source { get; }

        #endregion
        #region Constructors

        /// <inheritdoc />
        public HandledByAttribute(Type source)
        {
            Source = source;
        }

        #endregion
    }
}
