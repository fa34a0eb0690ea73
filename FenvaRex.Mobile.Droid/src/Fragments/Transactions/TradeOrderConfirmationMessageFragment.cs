/*
 * A dialog fragment for the trade order confirmation message, bound to its view model, which
 * passes its layout and bottom-bar settings to the fading base fragment through overrides.
 */
using Android.Runtime;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Helpers;

namespace FenvaRex.Mobile.Droid.Fragments.Transactions
{
	[Android.Runtime.Register("fenvarex.mobile.droid.fragments.TradeOrderConfirmationMessageFragment")]
	[CiDialogPresentation(cancelable: true, addToBackStack: true, enterAnimation: Resource.Animation.fast_fade_in,
		exitAnimation: Resource.Animation.fast_fade_out,
		popEnterAnimation: Resource.Animation.fast_fade_in, popExitAnimation: Resource.Animation.fast_fade_out,
		activityHostViewModelType: typeof(ShellViewModel))]
	public class TradeOrderConfirmationMessageFragment :
		FadeInOutAlphaFragment<TradeOrderConfirmationMessageViewModel>
	{
		protected override int FragmentId { get => Resource.Layout.trade2_order_confirmation_message_fragment; }

		protected override bool ShouldShowBottomNavigationBar
		{
			get => false;
		}

		protected override bool IgnoreBottomBarVisibilityChanges
		{
			get => true;
		}
	}
}
