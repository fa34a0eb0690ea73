/*
 * Picks which margin-details view to create for the user's roles. The binding parameter is
 * expected to be an Android Context, which is handed to the new view's constructor.
 */
using System;
using System.Globalization;
using Android.Content;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Droid.Controls.ClientFinancialOverview;
using FenvaRex.Mobile.Droid.Controls.ClientFinancialOverview.Base;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Droid.Converters.ClientFinancial
{
    public class UserRolesToClientFinancialMarginDetailsViewConverter : MvxValueConverter<IUserRoles, ClientFinancialMarginDetails>
    {
        protected override ClientFinancialMarginDetails Convert(IUserRoles userRoles, Type targetType, object parameter, CultureInfo culture)
        {
            // The roles are checked in this fixed order and the first true flag wins. A user who
            // is both a cash-equity and a crypto user gets the cash-equity view.
            if (userRoles.IsCashEquityUser)
            {
                // A parameter that is not a Context becomes null through the as-cast and is still
                // passed on.
                return new ClientFinancialCashEquityMarginDetails(parameter as Context);
            }
            else if (userRoles.IsCryptoUser)
            {
                return new ClientFinancialCryptoMarginDetails(parameter as Context);
            }
            else if (userRoles.IsDigitalGoldUser)
            {
                return new ClientFinancialDigitalGoldMarginDetails(parameter as Context);
            }
            else
            {
                // Used when none of the three role flags is set.
                return new ClientFinancialDefaultMarginDetails(parameter as Context);
            }
        }
    }
}
