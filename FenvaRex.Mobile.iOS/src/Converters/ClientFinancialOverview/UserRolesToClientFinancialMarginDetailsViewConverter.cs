/*
 * Declares an MvvmCross converter whose input type is IUserRoles and whose output type is
 * ClientFinancialMarginDetails; it adds no state and builds through the base constructor.
 */
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.Views.ClientFinancialOverview;
using MvvmCross.Converters;
using System.Runtime.CompilerServices;
using UIKit;

namespace FenvaRex.Mobile.iOS.Converters.ClientFinancialOverview
{
  public class UserRolesToClientFinancialMarginDetailsViewConverter : MvxValueConverter<IUserRoles, ClientFinancialMarginDetails>
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public UserRolesToClientFinancialMarginDetailsViewConverter() : base()
    {
    }
  }
}
