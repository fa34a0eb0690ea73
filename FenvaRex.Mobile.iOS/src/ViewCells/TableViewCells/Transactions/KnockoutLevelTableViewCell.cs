/*
 * Table cell that shows a knockout level as attributed text beside an icon, both bound to a
 * KnockoutLevelComponentViewModel through MvvmCross. The nib is loaded once per type in the static
 * constructor and exposed with Key. The native-handle constructor defers binding until a data
 * context arrives, and AwakeFromNib only sets how the icon scales.
 */
using System;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Transactions.Common;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.Helpers;
using Foundation;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Transactions
{
    [Register("KnockoutLevelTableViewCell")]
    public partial class KnockoutLevelTableViewCell : MvxTableViewCell
    {
        public static readonly NSString Key = new NSString(nameof(KnockoutLevelTableViewCell));
        public static readonly UINib Nib;

        static KnockoutLevelTableViewCell()
        {
            Nib = UINib.FromName(nameof(KnockoutLevelTableViewCell), NSBundle.MainBundle);
        }

        protected KnockoutLevelTableViewCell(IntPtr handle)
            : base(handle)
        {
            // DelayBind postpones Bind until the cell receives a data context, so the bindings are
            // created against the view model rather than an empty context.
            this.DelayBind(Bind);
        }

        public override void AwakeFromNib()
        {
            SetStyles();
        }

        private void Bind()
        {
            // The theme repository is resolved from the IoC container each time Bind runs; the
            // label's base font and color are set here, before its attributed text is bound.
            var themeRepository = Mvx.IoCProvider.Resolve<IThemeRepository>();

            KnockoutLevelLabel.Font = themeRepository.GetFont(FontIdentifiers.OrderTransactionsBottomSpreadKnockoutValue);
            KnockoutLevelLabel.TextColor = themeRepository.GetColor(ColorIdentifiers.LightTextColor);

            // Disposing the binding set at the end of the using block applies both bindings: the
            // label takes KnockoutLevelAttributed and the icon takes IconImage.
            using (var set = this.CreateBindingSet<KnockoutLevelTableViewCell, KnockoutLevelComponentViewModel>())
            {
                set.Bind(KnockoutLevelLabel)
                   .For(label => label.AttributedText)
                   .To((viewModel) => viewModel.KnockoutLevelAttributed);

                set.Bind(this.IconView)
                   .For(imageView => imageView.Image)
                   .To((viewModel) => viewModel.IconImage);
            }
        }

        private void SetStyles()
        {
            this.IconView.ContentMode = UIViewContentMode.ScaleAspectFit;
        }
    }
}
