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
        /// A new order placed from the order ticket, and an existing order edited from the order list.
        /// </summary>
        Create,
        Edit,
        /// <summary>
        /// Started by the screen itself as it opens (not by the user), as the add-funds button's set-up.
        /// </summary>
        Intent,
        /// <summary>
        /// The position details screen's own edit of its trade, which the screen attaches as Local.
        /// </summary>
        EditTrade = Local
    }
}
