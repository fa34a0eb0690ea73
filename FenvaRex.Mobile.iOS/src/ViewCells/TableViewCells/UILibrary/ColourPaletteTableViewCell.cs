/*
 * Row for a colour palette listing in the UI library screens. After a data context arrives, it
 * binds two labels to the Title and Colour of a ColourPaletteViewModelItem. The static
 * constructor, placed at the end of the class, loads the nib by name.
 */
#region

using System;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

#endregion


namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.UILibrary
{
    [Register("ColourPaletteTableViewCell")]
    public class ColourPaletteTableViewCell : MvxTableViewCell
    {
        #region Constants, Constructors, Statics and Fields

        public static readonly NSString Key = new NSString("ColourPaletteTableViewCell");
        public static readonly UINib Nib;

        #endregion

        protected ColourPaletteTableViewCell(IntPtr handle)
            : base(handle)
        {
        }

        public override void AwakeFromNib()
        {
            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<ColourPaletteTableViewCell, ColourPaletteViewModelItem>();
                set.Bind(TitleValue).To(viewModel => viewModel.Title);
                // Colour is shown as the label's text, not applied as a colour to any view.
                set.Bind(ColourValue).To(viewModel => viewModel.Colour);
                set.Apply();
            });
        }

        #region Outlets

        [Outlet]
        private UILabel ColourValue { get; set; }

        [Outlet]
        private UILabel TitleValue { get; set; }

        /// <summary>
        /// Each outlet is disposed and nulled only if it is set, so a later call finds nothing left
        /// to dispose.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (ColourValue != null)
            {
                ColourValue.Dispose();
                ColourValue = null;
            }

            if (TitleValue != null)
            {
                TitleValue.Dispose();
                TitleValue = null;
            }
        }

        #endregion

        static ColourPaletteTableViewCell()
        {
            // Static constructor runs before the first use of Key or Nib, wherever it sits in the
            // class.
            Nib = UINib.FromName("ColourPaletteTableViewCell", NSBundle.MainBundle);
        }
    }
}
