/*
 * Declares an MvvmCross converter typed to turn an IUserRoles value into a
 * PositionsTableViewSource, with a public parameterless constructor.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.iOS.DataSources.TableSources.Transactions.Positions;
using MvvmCross.Converters;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.iOS.Converters.Portfolio {
    public class UserRolesToPositionsTableViewSourceConverter : MvxValueConverter<IUserRoles, PositionsTableViewSource> {
        # region Constructors

        public UserRolesToPositionsTableViewSourceConverter() { }

        #endregion
    }
}
