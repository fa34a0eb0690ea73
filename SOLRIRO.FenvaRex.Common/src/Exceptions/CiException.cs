/*
 * Base exception for this library that adds ParameterName. Only derived types can set
 * ParameterName, through its protected setter, so it is null on instances built directly with
 * either constructor here.
 */
using System;
using System.Runtime.CompilerServices;

namespace SOLRIRO.FenvaRex.Common.Exceptions
{
    public class CiException : Exception
    {
        private string _parameteName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CiException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CiException(string message) : base(message)
        {
        }

        public string ParameterName
        {
            get { return _parameteName; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
                _parameteName = value;
            }
        }
    }
}
