/*
 * Lists trading account types, each with its display text in a Description attribute; Unknown is
 * 0, so an unset value reads as Unknown.
 */
using System.ComponentModel;

namespace FenvaRex.Domain.Models.Enums
{
    public enum AccountType
    {
        [Description("Not defined")]
        Unknown = 0,
        [Description("Spread")]
        SpreadBetting = 1,
        [Description("CFD")]
        ContractForDifference = 2,
        [Description("Binary")]
        Binary = 3,
        [Description("FX")]
        FX = 4,
        [Description("Cash")]
        Cash = 5,
        [Description("Cash Equity")]
        CashEquity = 6,
        /// <summary>
        /// All is a plain value of its own, not a combination; these members are not bit flags.
        /// </summary>
        [Description("All")]
        All = 7,
        [Description("Crypto")]
        Crypto = 8,
    }
}
