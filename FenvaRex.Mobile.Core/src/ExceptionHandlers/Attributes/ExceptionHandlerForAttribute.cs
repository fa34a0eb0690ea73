/*
 * Attribute for classes and interfaces that names the types an exception handler applies to, with
 * an optional priority level.
 */
using System;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.Attributes
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public class ExceptionHandlerForAttribute
        : Attribute
    {
        #region Properties

        /// <summary>
        /// Stays 0 when the constructor without a priority is used.
        /// </summary>
        public int PriorityLevel { get; }


        /// <summary>
        /// Holds the params array as passed; calling with no types gives an empty array.
        /// </summary>
        public Type[] TypesToHandleOn { get; }

        #endregion
        #region Constructors

        /// <inheritdoc />
        public ExceptionHandlerForAttribute(int priorityLevel, params Type[] typesToHandleOn)
        {
            PriorityLevel = priorityLevel;
            TypesToHandleOn = typesToHandleOn;
        }

        /// <inheritdoc />
        public ExceptionHandlerForAttribute(params Type[] typesToHandleOn)
        {
            TypesToHandleOn = typesToHandleOn;
        }

        #endregion
    }
}
