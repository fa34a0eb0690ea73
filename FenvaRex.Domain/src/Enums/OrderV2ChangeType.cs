namespace FenvaRex.Domain.Enums
{
    /// <summary>
    /// What a streamed V2 order change answers: the user's amend or delete of the order, or the system's change
    /// of an order the user amended.
    /// </summary>
    public enum OrderV2ChangeType
    {
        None,
        ChangedByUser,
        DeletedByUserSuccess,
        DeletedByUserFailure,
        SysChangedByUser
    }
}
