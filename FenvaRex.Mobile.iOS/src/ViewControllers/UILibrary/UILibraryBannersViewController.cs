/*
 * Sets up a screen of sample CiBanner views that arrive from a nib or storyboard. Each [Outlet]
 * property is set-only. When the loader assigns a banner, the setter stores it in a backing field
 * and, if the banner is not null, wires its callbacks. Error-style banners get their Action and
 * DismissAction pair from MessageHelper.LoadErrorMessages, which is built from a one-element Error
 * list. The two quote banners simply hide themselves when their action runs. Bind adds no
 * view-model bindings, so all behaviour is set up inside these setters.
 */
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using Foundation;
using FenvaRex.Mobile.iOS.UILibrary;
using MvvmCross.Binding.BindingContext;
using System;
using FenvaRex.Mobile.iOS.Helpers.UILibrary;
using System.Collections.Generic;


namespace FenvaRex.Mobile.iOS.ViewControllers.UILibrary
{
    [Register("UILibraryBannersViewController")]
    public class UILibraryBannersViewController : ViewControllerBase<UILibraryBannersViewModel>
    {
        /// <summary>
        /// Each field holds the banner the loader last assigned, including null, because the
        /// matching properties have no getters.
        /// </summary>
        private CiBanner _creatingAlertFailed;
        private CiBanner _deleteAlert;
        private CiBanner _quoteRequested;
        private CiBanner _quoteReturned;
        private CiBanner _tradeFailed;
        private CiBanner _tradeFailed1;
        private CiBanner _tradeFailed2;
        private CiBanner _updatingAlertFailed;

		/// <summary>
		/// Switches on the base class's ShouldBindBackground behaviour for this screen.
		/// </summary>
		protected override bool ShouldBindBackground { get; } = true;

		protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, UILibraryBannersViewModel> set)
		{
		}

		[Outlet]
		private CiBanner CreatingAlertFailed
		{
			set
			{
				_creatingAlertFailed = value;
				// A null assignment only resets the field; callbacks are wired only when a real
				// banner is supplied.
				if (value != null)
				{			
					(value.Action, value.DismissAction) = MessageHelper.LoadErrorMessages(new List<Error>() { new Error(1, 0, "Error.CreatingAlert", "Sorry, you don't seem to have any Orders or Positions for this Market to create alerts on.") });
				}
			}
		}
		
		[Outlet]
		private CiBanner DeleteAlert
		{
			set
			{
				_deleteAlert = value;
				if (value != null)
				{
					(value.Action, value.DismissAction) = MessageHelper.LoadErrorMessages(new List<Error>() { new Error(1, 0, "Error.DeletingAlert", "") });
				}
			}
		}
		
		[Outlet]
		private CiBanner QuoteRequested
		{
			set
			{
				_quoteRequested = value;
				if (value != null)
				{
					// The lambda captures the assigned banner instance rather than the field, so
					// it hides exactly that banner even if the outlet is later reassigned.
					value.Action = () => { value.IsHidden = true; };
				}
			}
		}
		
		[Outlet]
		private CiBanner QuoteReturned
		{
			set
			{
				_quoteReturned = value;
				if (value != null)
				{
					value.Action = () => { value.IsHidden = true; };
				}
			}
		}
		
		[Outlet]
		private CiBanner TradeFailed
		{
			set
			{
				_tradeFailed = value;
				if (value != null)
				{					
					(value.Action, value.DismissAction) = MessageHelper.LoadErrorMessages(new List<Error>() { new Error(1, 0, "Error.TradeFailed", "There may be a problem with connecting to our servers.") });
				}
			}
		}

        [Outlet]
        private CiBanner TradeFailed1
		{
			set
			{
				// TradeFailed1 and TradeFailed2 use the same error key with different message
				// text, so two banners show different wording for one key.
				_tradeFailed1 = value;
				if (value != null)
				{					
					(value.Action, value.DismissAction) = MessageHelper.LoadErrorMessages(new List<Error>() { new Error(0, 0, "External.FindFirstDayOfInvestment", "We are currently unable to validate your openeing date") });
				}
			}
		}
		
		[Outlet]
		private CiBanner TradeFailed2
		{
			set
			{
				_tradeFailed2 = value;
				if (value != null)
				{					
					(value.Action, value.DismissAction) = MessageHelper.LoadErrorMessages(new List<Error>() { new Error(0, 0, "External.FindFirstDayOfInvestment", "Unable to locate your first day of investment which is required in order to assist you with tax reporting") });
				}
			}
		}
		
		[Outlet]
		private CiBanner UpdatingAlertFailed
		{
			set
			{
				_updatingAlertFailed = value;
				if (value != null)
				{					
					(value.Action, value.DismissAction) = MessageHelper.LoadErrorMessages(new List<Error>() { new Error(1, 0, "Error.UpdatingAlert", "Something went wrong whilst trying to update your alert. Please try again later.") });
				}
			}
		}
	}
}
