namespace FenvaRex.Domain.Models.LedgerReport;

public class LedgerReportResultsPage
{
    /// <summary>
    /// Stored as double, so summing many amounts can drift slightly from exact decimal totals.
    /// </summary>
    public double Amount { get; set; }
    public string Currency { get; set; }
    public string Narrative { get; set; }
    public string Type { get; set; }
    /// <summary>
    /// May be unset for transfers that are not tied to an order.
    /// </summary>
    public string OrderId { get; set; }

    /// <summary>
    ///     Date when the ledger transfer transaction date has occured <br />
    ///     In UTC aligned server time
    /// </summary>
    public DateTime TransactionDate { get; set; }
}
