namespace FenvaRex.Domain.Models.Interfaces
{
    /// <summary>
    /// Fills a user with account details fetched again from the server.
    /// </summary>
    public static class UserAccountDetailsExtensions
    {
        /// <summary>
        /// The fetched account information becomes the user's, and the roles are taken anew from it with the two roles
        /// the interesting items give; the user's MetaTrader and crypto roles stay.
        /// </summary>
        public static void FillWithAccountDetails(this IUser user, IUserAccountInformation accountInformation, bool isObsaToTradingAppUser,
            bool isDigitalGoldUser, VenueType venueType, int? targetClientAccountId)
        {
            user.LoggedInAccountInformation = accountInformation;
            if (user is User filledUser)
            {
                filledUser.Roles = new UserRoles(accountInformation.IsNfaEnabledClient, user.IsMetaTraderUser, accountInformation.IsDMAClient,
                    accountInformation.IsCashEquityClient, user.Roles?.IsCryptoUser == true, isObsaToTradingAppUser, isDigitalGoldUser);
            }
        }
    }
}
