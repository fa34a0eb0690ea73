/*
 * Attribute that attaches a free-text message to the code it marks; the message is set once
 * through the constructor and is read-only afterwards.
 */
using System;

namespace FenvaRex.Mobile.Libs.Miscellaneous.Attributes
{
    public class ModularMonolithMigrationWorkaroundAttribute : Attribute
    {
        #region Members

        public ModularMonolithMigrationWorkaroundAttribute(string message)
        {
            Message = message;
        }

        public string Message { get; }

        #endregion Members
    }
}
