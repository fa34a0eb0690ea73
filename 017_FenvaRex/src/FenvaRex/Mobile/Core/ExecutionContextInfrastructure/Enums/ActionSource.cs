namespace FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums
{
    /// <summary>
    /// Unknown is 0, so an unset source reads as Unknown, and Build in the dirty state builder
    /// defaults to it.
    /// </summary>
    public enum ActionSource
    {
        Unknown,
        UserInteraction,
        InvokedFromCode,
        UILogin,
        Local,
        Manual,
        PlaceTrade,
        UIInteraction,
        Order,
        ActivePosition,
        RelatedPosition,
        RolloverPosition,
        ClosingPosition,
        HistoryPosition,
        ContractExpiry,
        ProductSearchTab,
        SquareOffExposure,
        CommandPalette,
        /// <summary>
        /// The position details screen's own edit of its trade, which the screen attaches as Local.
        /// </summary>
        EditTrade = Local
    }
}
