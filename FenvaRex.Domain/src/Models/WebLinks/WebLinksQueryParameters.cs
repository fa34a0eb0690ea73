/*
 * Holds the query-string parameter names used when building links, grouped in one nested class per
 * link target; each constant is the key written into the address, not its value.
 */
namespace FenvaRex.Domain.Models.WebLinks
{
    public static class WebLinksQueryParameters
    {
        public static class Autochartist
        {
            public const string BrokerId = "broker_id";
            public const string AccountType = "account_type";
            public const string User = "user";
            public const string Token = "token";
            public const string Expire = "expire";
        }

        public static class EnableCrypto
        {
            public const string TradingAccountCode = "tradingaccount";
            public const string SessionId = "session";
            public const string Username = "username";
            public const string AccountGroupId = "accountGroupId";
        }

        public static class Statements
        {
            /// <summary>
            /// The same field has different keys in different groups, such as the trading account
            /// code as tradingaccount above and TA here, so a constant from one group can't stand
            /// in for another's.
            /// </summary>
            public const string TradingAccountCode = "TA";
            public const string SessionId = "SN";
            public const string CultureId = "CUID";
            public const string Theme = "TH";
            public const string Username = "UN";
            public const string ShowMenu = "showMenu";
            public const string Page = "page";
        }

        public static class TradingCentral
        {
            public const string Language = "lang";
            public const string DateTime = "aci";
            /// <summary>
            /// Page has the same key, page, as Statements.Page, while the other keys in this group
            /// are short codes.
            /// </summary>
            public const string Page = "page";
            public const string UserId = "usi";
            public const string Email = "eml";
            public const string UserGroupType = "uty";
            public const string UsageGroup = "usg";
            /// <summary>
            /// Key under which an encoded parameter is passed.
            /// </summary>
            public const string EncodedParamKey = "tkn";
        }
    }
}
