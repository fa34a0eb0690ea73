/*
 * Base for table cells that can be refreshed and can ask their bound view model to raise a
 * volatile-property change. Subclasses override RefreshCell and call NotifyVolatilePropertyChange,
 * which tests the MvvmCross DataContext against four view-model interfaces in a fixed order.
 */
using SelbeDor.Core.ViewModels.BottomSheetQuote.Protocol;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Interfaces;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.iOS.ViewCells.SwipeableCellBase
{
    public abstract class VolatileHeightViewCell : MvxTableViewCell, IRefreshableCell
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VolatileHeightViewCell(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Empty by default, so subclasses override it to supply their own refresh.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void RefreshCell()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void NotifyVolatilePropertyChange()
        {
            object dataContext = DataContext as object;

            // A cell with no bound view model has nothing to notify, so it returns early.
            if (dataContext == null)
            {
                return;
            }

            // A context implementing several of these interfaces is notified once, through the
            // first one listed, and a context implementing none of them is ignored.
            if (dataContext is IFxTradingViewModel)
            {
                (dataContext as IFxTradingViewModel)?.RaiseVolatilePropertyChanged();
            }
            else if (dataContext is IFxQuoteOrderTradingViewModel)
            {
                (dataContext as IFxQuoteOrderTradingViewModel)?.RaiseVolatilePropertyChanged();
            }
            else if (dataContext is IPriceTickViewModel)
            {
                (dataContext as IPriceTickViewModel)?.RaiseVolatilePropertyChanged();
            }
            else if (dataContext is ILiveQuoteOrderTradingViewModel)
            {
                (dataContext as ILiveQuoteOrderTradingViewModel)?.RaiseVolatilePropertyChanged();
            }
        }
    }
}
