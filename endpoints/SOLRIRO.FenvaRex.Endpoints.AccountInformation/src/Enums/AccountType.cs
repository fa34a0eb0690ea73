/*
 * Numbers the account types and gives each a [Description] display label, with the default value
 * 0, Unknown, labelled "All".
 */
using System.ComponentModel;

namespace SOLRIRO.FenvaRex.Endpoints.AccountInformation.Enums
{
    public enum AccountType
    {
        [Description("All")]
        Unknown = 0,
        [Description("Spread")]
        SpreadBetting = 1,
        [Description("CFD")]
        ContractForDifference = 2
    }
}
