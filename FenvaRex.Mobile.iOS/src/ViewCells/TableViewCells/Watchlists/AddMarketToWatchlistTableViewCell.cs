/*
 * Table view cell holding a selector and a label that a nib connects through outlets, registered
 * with the Objective-C runtime and giving a string key for reuse. The native runtime builds the
 * cell through the handle constructor, and each outlet setter stores its connected view in a
 * private field.
 */
using Foundation;
using UIKit;
using System;
using FenvaRex.Mobile.iOS.UILibrary;

using FenvaRex.Mobile.Core.Extensions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using FenvaRex.Mobile.Core.ViewModels.Watchlists;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Watchlists
{
    /// <summary>
    /// The registered name lets a nib or storyboard refer to this managed class as its custom cell
    /// class.
    /// </summary>
    [Register("AddMarketToWatchlistTableViewCell")]
    public class AddMarketToWatchlistTableViewCell : MvxTableViewCell
    {
        #region Static Fields

        /// <summary>
        /// This holds the same string as the registered name, so it can serve as the reuse
        /// identifier when dequeuing this cell.
        /// </summary>
        public static readonly NSString Key = new NSString("AddMarketToWatchlistTableViewCell");

        #endregion

        #region Private Fields

        private CiSelector watchlistCheckbox;

        private CiLabel watchlistNameLabel;

        #endregion
		
        #region Constructors

        /// <summary>
        /// The runtime calls this handle constructor when it wraps a native cell, such as one
        /// loaded from a nib.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected AddMarketToWatchlistTableViewCell(IntPtr handle) : base(handle)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// The outlet has only a setter, so nib loading assigns the view here and the class reads
        /// it from the backing field.
        /// </summary>
        [Outlet]
        private CiSelector WatchlistCheckbox { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { watchlistCheckbox = value; } }

        [Outlet]
        private CiLabel WatchlistNameLabel { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { watchlistNameLabel = value; } }

        #endregion

        #region Public Static Fields

        public readonly static UINib Nib;

        #endregion

        #region Private Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReleaseDesignerOutlets()
        {
        }

        #endregion

        #region Static Constructor

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static AddMarketToWatchlistTableViewCell()
        {
        }

        #endregion

        #region Overridden Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void AwakeFromNib()
        {
		}

        #endregion
    }
}
