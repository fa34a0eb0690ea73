/*
 * Generic CiException that records typeof(TExceptionType) in ExceptionType and can be built only
 * through its static factories, because every constructor is private. Create() leaves the message
 * at the Exception default. WithMessage sets only the message. Create(parameterName, message) also
 * sets ParameterName through the base's protected setter. WithParameterName composes the message
 * itself: CiException<int>.WithParameterName("amount") has the message "Value of 'amount' is not
 * valid.", ParameterName "amount" and ExceptionType typeof(int).
 */
using System;
using System.Runtime.CompilerServices;

namespace SOLRIRO.FenvaRex.Common.Exceptions
{
    public class CiException<TExceptionType> : CiException
    {
        private readonly Type _exceptionType;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private CiException()
        {
            ExceptionType = typeof(TExceptionType);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private CiException(string message) : base(message)
        {
            ExceptionType = typeof(TExceptionType);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private CiException(string parameterName, string message) : base(message)
        {
            ExceptionType = typeof(TExceptionType);
            ParameterName = parameterName;
        }

        /// <summary>
        /// Get-only auto-property, so it can be assigned only in the constructors above.
        /// </summary>
        public Type ExceptionType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public static CiException<TExceptionType> Create() => new CiException<TExceptionType>();

        public static CiException<TExceptionType> Create(string parameterName, string message) =>
            new CiException<TExceptionType>(parameterName, message);

        public static CiException<TExceptionType> WithMessage(string message) => new CiException<TExceptionType>(message);

        public static CiException<TExceptionType> WithParameterName(string parameterName) =>
            new CiException<TExceptionType>(parameterName, $"Value of '{parameterName}' is not valid.");
    }
}
