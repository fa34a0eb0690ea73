/*
 * Each attachment name is a random GUID string made once when the class initializes, so it stays
 * fixed within one process run but changes between runs.
 */
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Constants
{
    public static class DiagnosticProperties
    {
        private const string MessageFormat = @"|Method: '{0}'| {1}";

        public static class Attachments
        {
            public static class Notifications
            {
                public static readonly string JsonPayload = Guid.NewGuid().ToString();

                public static readonly string DictionaryStringified = Guid.NewGuid().ToString();
            }
        }
    }
}
