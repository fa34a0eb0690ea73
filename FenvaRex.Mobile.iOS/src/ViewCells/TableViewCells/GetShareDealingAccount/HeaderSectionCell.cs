/*
 * A section header cell. After waking from its nib, it binds a banner image URL, title, subtitle
 * and description from a HeaderSectionCellViewModel, then applies header text styles to the title
 * and subtitle. SetupTextStyles leaves the description label untouched.
 */
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.Core.Schemes;
using FenvaRex.Mobile.Core.ViewModels.Cells.GetShareDealingAccount;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using Foundation;
using MvvmCross.Platforms.Ios.Binding;
using MvvmCross.Platforms.Ios.Binding.Views;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.GetShareDealingAccount
{
    [Register("HeaderSectionCell")]
    public class HeaderSectionCell : MvxTableViewCell
    {
        public static readonly NSString Key = new NSString(nameof(HeaderSectionCell));

        public static readonly UINib Nib;

        #region Outlets

        [Outlet]
        CiLabel DescriptionLabel { get; set; }

        [Outlet]
        UIImageView SectionBanner { get; set; }

        [Outlet]
        CiLabel SubtitleLabel { get; set; }

        [Outlet]
        CiLabel TitleLabel { get; set; }

        #endregion

        #region Lifecycle

        protected HeaderSectionCell(IntPtr handle) : base(handle) { }

        /// <summary>
        /// Bindings are applied before the text styles, and both rely on the outlets the nib
        /// connects.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            Bind();
            SetupTextStyles();
        }

        #endregion

        #region Methods

        private void Bind()
        {
            var set = this.CreateBindingSet<HeaderSectionCell, HeaderSectionCellViewModel>();

            // The image view's ImageUrl target is named by a string, so MvvmCross resolves it at
            // runtime rather than at compile time.
            set.Bind(SectionBanner)
               .For("ImageUrl")
               .To(vm => vm.BannerUrl);

            set.Bind(TitleLabel)
               .To(vm => vm.Title);

            set.Bind(SubtitleLabel)
               .To(vm => vm.SubTitle);

            set.Bind(DescriptionLabel)
               .To(vm => vm.Description);

            set.Apply();
        }

        private void SetupTextStyles()
        {
            // The title gets the large header style and the subtitle the medium regular one.
            TitleLabel.ApplyStyle(TextStyle.HeaderTextLarge);
            SubtitleLabel.ApplyStyle(TextStyle.HeaderTextMediumMediumRegular);
        }

        /// <summary>
        /// Disposes each outlet that is set and nulls it, so a second call does nothing.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (DescriptionLabel != null)
            {
                DescriptionLabel.Dispose();
                DescriptionLabel = null;
            }

            if (SectionBanner != null)
            {
                SectionBanner.Dispose();
                SectionBanner = null;
            }

            if (SubtitleLabel != null)
            {
                SubtitleLabel.Dispose();
                SubtitleLabel = null;
            }

            if (TitleLabel != null)
            {
                TitleLabel.Dispose();
                TitleLabel = null;
            }
        }

        #endregion
    }
}
