using System;

namespace SOLRIRO.Common
{
    /// <summary>
    /// The outcome of a run: its value, or the exception it failed with.
    /// </summary>
    public class Result<T>
    {
        private readonly T _value;
        private readonly Exception _exception;

        private Result(T value, Exception exception)
        {
            _value = value;
            _exception = exception;
        }

        public bool IsValid => _exception == null;

        public static Result<T> Valid(T value) => new Result<T>(value, null);

        public static Result<T> Invalid(Exception exception) => new Result<T>(default, exception);

        public static implicit operator Result<T>(T value) => Valid(value);

        /// <summary>
        /// Hands the value to the first, or the exception to the second.
        /// </summary>
        public void Match(Action<T> onValid, Action<Exception> onInvalid)
        {
            if (IsValid)
            {
                onValid(_value);
            }
            else
            {
                onInvalid(_exception);
            }
        }
    }
}
