using System;
using System.Runtime.CompilerServices;

namespace SOLRIRO.FenvaRex.Common.Exceptions
{
    /// <summary>
    /// Exception tagged with a type argument; the constructors are private, so it is not created
    /// from outside.
    /// </summary>
    public class CiException<TExceptionType> : CiException
    {
        /// <summary>
        /// Holds the type given as the type argument.
        /// </summary>
        private readonly Type _exceptionType;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private CiException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private CiException(string message)
        {
        }

        /// <summary>
        /// Carries the parameter name through to the base ParameterName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private CiException(string parameterName, string message)
        {
        }

        public Type ExceptionType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
