/*
 * Table cell loaded from a nib of the same name. It exposes a NavigationButton outlet but adds no
 * bindings or styling of its own. AwakeFromNib only calls the base.
 */
using Foundation;
using System;
using FenvaRex.Mobile.Core.ViewModels.Items;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding;
using FenvaRex.Mobile.iOS.Attributes;
using FenvaRex.Mobile.iOS.Bindings;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.UILibrary
{
    [Register ("UILibraryNavigationItemViewCell")]
    public partial class UILibraryNavigationItemViewCell : MvxTableViewCell
    {
        /// <summary>
        /// Key and Nib reuse the Register name, so the nib file must carry the same name.
        /// </summary>
        public static readonly NSString Key = new NSString ("UILibraryNavigationItemViewCell");
        public static readonly UINib Nib;

        protected UILibraryNavigationItemViewCell (IntPtr handle) : base (handle)
        {
            // Note: this .ctor should not contain any initialization logic.
        }

        public override void AwakeFromNib ()
        {
            base.AwakeFromNib ();
        }

        /// <summary>
        /// Loads the nib once per type, when the class is first used.
        /// </summary>
        static UILibraryNavigationItemViewCell ()
        {
            Nib = UINib.FromName ("UILibraryNavigationItemViewCell", NSBundle.MainBundle);
        }
    }
}
