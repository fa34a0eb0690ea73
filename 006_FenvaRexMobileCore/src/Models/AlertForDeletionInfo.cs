namespace FenvaRex.Mobile.Core.Models
{
    /// <summary>
    /// The price alert whose deletion is pending while its undo snackbar is shown.
    /// </summary>
    public class AlertForDeletionInfo
    {
        public int AlertId { get; set; }
    }
}
