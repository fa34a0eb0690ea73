/*
 * Footer row of the menu table, whose only control is the logout button. BindCell ties the
 * button's touch to the LogoutCommand of the IUserPO. SetTexts gives the button its localised
 * logout title. Initialize turns on user interaction for the cell.
 */
using System;
using FenvaRex.Mobile.Shared.Abstractions.Localisation;
using MvvmCross.Platforms.Ios.Binding;
using MvvmCross.Platforms.Ios.Binding.Views;
using Foundation;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UTILITY.Animations;
using FenvaRex.Mobile.Core.PresentationObjects.User.Interfaces;
using FenvaRex.Mobile.iOS.UTILITY;
using FenvaRex.Mobile.iOS.DataSources.TableSources.Menu;
using FenvaRex.Mobile.Core;
using UIKit;
using CoreGraphics;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Menu
{
    public class MenuFooterTableViewCell : MvxTableViewCell
    {
		public static readonly NSString Key = new NSString("MenuFooterTableViewCell");

        const int LogOutButtonWidth = 115;

        protected MenuFooterTableViewCell(IntPtr handle) : base(handle)
        {
			
        }

        public UIButton LogoutButton { get; private set; }

        void Initialize()
        {
			UserInteractionEnabled = true;
        }

        void BindCell()
        {
            var bindingSet = this.CreateBindingSet<MenuFooterTableViewCell, IUserPO>();
			// TouchUpInside is a tap released inside the button, and it runs LogoutCommand on the
			// cell's data context.
			bindingSet.Bind(LogoutButton).For(v => v.BindTouchUpInside()).To(vm => vm.LogoutCommand);
            bindingSet.Apply();
        }

        void SetTexts()
        {
            // The title is set for the Normal state only, and UIButton uses it for any state that
            // has no title of its own.
            LogoutButton.SetTitle(StringConstants.Logout, UIControlState.Normal);
        }
    }
}
