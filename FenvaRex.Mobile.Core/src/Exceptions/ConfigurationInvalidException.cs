using System;

namespace FenvaRex.Mobile.Core.Exceptions
{
    /// <summary>
    /// The configuration cannot be read as set up.
    /// </summary>
    public class ConfigurationInvalidException : Exception
    {
        public ConfigurationInvalidException(string message) : base(message)
        {
        }
    }
}
