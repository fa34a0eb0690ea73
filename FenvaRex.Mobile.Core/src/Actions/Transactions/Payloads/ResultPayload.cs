/*
 * Holds a success flag and an optional message describing the outcome of an action. The
 * constructor is private, so instances come only from Create, which sets both values at once; the
 * public setters still allow later changes.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.Transactions.Payloads.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Payloads
{
    public class ResultPayload : IResultPayload
    {
        private bool _successful;
        private string _message;

        public bool Successful
        {
            get => _successful;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _successful = value;
        }
        public string Message
        {
            get => _message;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _message = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ResultPayload()
        {
        }

        /// <summary>
        /// Message defaults to null, so Create(false) gives an unsuccessful result with no message.
        /// </summary>
        public static ResultPayload Create(bool successful, string message = null) =>
            new ResultPayload { Successful = successful, Message = message };
    }
}
