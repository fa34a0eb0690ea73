/*
 * Read-only view data for a market's status: an icon key, a title and a description, all as
 * strings.
 */
#region

using System.Runtime.CompilerServices;

#endregion

namespace FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces
{
    public interface IMarketStatusPO
    {
        string IconKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
