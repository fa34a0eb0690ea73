/*
 * Holds the apply-for-account event name for logging in with a session.
 */
using FenvaRex.Mobile.Libs.Miscellaneous.Attributes;

namespace FenvaRex.Mobile.Core.Constants
{
    [ModularMonolithMigrationWorkaround("Will be moved to dedicated project")]
    public class ApplyForAccountEvents
    {
        public const string LoginWithSession = "loginWithSession";
    }
}
