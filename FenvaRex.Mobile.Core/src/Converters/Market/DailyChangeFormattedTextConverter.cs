/*
 * Reuses FormattedTextConverter unchanged, so the label style and state-manager styling come
 * entirely from the base.
 */
using FenvaRex.Mobile.Core.StateManagers;
using FenvaRex.Mobile.Core.StateManagers.Interfaces;using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Converters.Common;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Market
{
    public class DailyChangeFormattedTextConverter : FormattedTextConverter
    {
    }
}
