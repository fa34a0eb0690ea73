/*
 * Lists session error codes, and each member carries a readable Description attribute from
 * System.ComponentModel. Code that reads the attribute through reflection can show that text
 * instead of the bare number. The attribute is metadata only and does not affect the numeric
 * value.
 */
using System.ComponentModel;

namespace SOLRIRO.FenvaRex.Services.Dralelia
{
    /// <summary>
    /// Every member has an explicit number, so reordering members leaves their values unchanged.
    /// The numbers are sparse (1–3, 7–11, 20, 31–35, 40, 48, 60, 64–69), so casting an integer
    /// outside that set gives a value with no named member. Use Enum.IsDefined when the number
    /// comes from outside. Changing a number changes which member an incoming integer maps to.
    /// </summary>
    public enum DraleliaSessionErrorCodes
    {
        [Description("User/password check failed.")]
        UserPasswordCheckFailed = 1,
        [Description("Requested Adapter Set not available.")]
        RequestedAdapterSetNotAvailable = 2,
        [Description("The session specified on a bind_session request was initiated with a different and incompatible communication protocol.")]
        SessionIncompatibleCommunicationProtocol = 3,
        [Description("Licensed maximum number of actively started sessions reached (this can only happen with some licenses).")]
        MaximumNumberOfSessionsForLicenseStarted = 7,
        [Description("Configured maximum number of actively started sessions reached.")]
        MaximumNumberOfSessionsForConfigurationReached = 8,
        [Description("Configured maximum server load reached on a create_session request.")]
        MaximumConfiguredServerLoadReached = 9,
        [Description("New sessions temporarily blocked.")]
        NewSessionsTemporarilyBlocked = 10,
        [Description("Streaming is not available because of Server license restrictions (this can only happen with special licenses).")]
        StreamingNotAvailableDueToLicenseRestrictions = 11,
        [Description("Specified session not found on a bind_session request.")]
        SessionsNotFoundOnBindSessionRequest = 20,
        [Description("The session was closed (possibly by the administrator) through a destroy request.")]
        SessionsClosedThroughDestroy = 31,
        [Description("The session was closed by the administrator through JMX.")]
        SessionsClosedThroughJMX = 32,
        /// <summary>
        /// This member and UnexpectedServerErrorWhileSessionWasInActivity2 (34) have identical
        /// description text. A lookup from description back to member cannot tell them apart, so
        /// compare by numeric value when the difference matters.
        /// </summary>
        [Description("An unexpected error occurred on the Server while the session was in activity.")]
        UnexpectedServerErrorWhileSessionWasInActivity = 33,
        [Description("An unexpected error occurred on the Server while the session was in activity.")]
        UnexpectedServerErrorWhileSessionWasInActivity2 = 34,
        [Description("The Metadata Adapter only allows a limited number of sessions for the current user and has requested the closure of the current session upon opening of a new session for the same user by some client.")]
        ClosureCauseOfAdapterAllowingLimitedNumberOfSessionsForCurrentUserAndNewSessionForTheSameUserOpenened = 35,
        [Description("A manual rebind to this session has been performed by some client.")]
        ManualRebindToSessionPerformed = 40,
        [Description("The maximum session duration configured on the Server has been reached. This is only meant as a way to refresh the session (for instance, to force a different association in a clustering scenario), hence the client should recover by opening a new session immediately.")]
        MaximumConfiguredOnServerSessionDurationReached = 48,
        [Description("Client version not supported with the current Server.")]
        ClientVersionNotSupported = 60,
        [Description("Generic error in the control request part of a session/control combo request.")]
        GenericErrorInTheControlRequestPart = 64,
        [Description("Syntax error or invalid values specified for one or more arguments.")]
        SyntaxErrorForArguments = 65,
        [Description("Unchecked exception thrown in the Metadata Adapter while managing a create_session request.")]
        UncheckedExceptionInMetadataAdapter = 66,
        [Description("Malformed request.")]
        MalformedRequest = 67,
        [Description("An unexpected error occurred on the Server while managing the request.")]
        UnexpectedServerSideErrorOnRequest = 68,
        [Description("Streaming request on a WebSocket not allowed, as a streaming in already in place.")]
        StreamingRequestNotAllowed = 69
    }
}
