/*
 * Shows a modal catalog, wrapped in a navigation controller with a cross-dissolve transition, that
 * lists the view model's categories in a non-selectable table of UILibrarySectionCell rows.
 * Outlets are connected by name from the registered controller. ViewDidLoad prepares the button
 * and the table, Bind attaches a standard MvvmCross table source to CategoriesCollection, and
 * StyleViews hides the close button when a standard navigation bar is in use.
 */
using FenvaRex.Mobile.iOS.UILibrary.BottomSheet;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using UIKit;
using FenvaRex.Mobile.Core.ViewModels.UILibrary.Root;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.iOS.DataSources.TableSources.UILibrary;
using FenvaRex.Mobile.Core.Resources;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using FenvaRex.Mobile.iOS.Extensions;
using MvvmCross.Plugin.Visibility;
using System;
using FenvaRex.Mobile.iOS.ViewCells.UILibrary;
using FenvaRex.Mobile.iOS.Styles;

namespace FenvaRex.Mobile.iOS.ViewControllers.UILibrary.Root
{
    [MvxModalPresentation(WrapInNavigationController = true, ModalTransitionStyle = UIModalTransitionStyle.CrossDissolve)]
    [Register("UILibraryViewController")]
    public class UILibraryViewController : ViewControllerBase<UILibraryViewModel>
    {
        [Outlet]
        private UIButton DoneButton { get; set; }
        [Outlet]
        private UITableView TableView { get; set; }
        [Outlet]
        private UILabel TitleLabel { get; set; }

        protected override bool ShouldBindBackground => false;

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();

            DoneButton.SetTitle(UIStrings.ButtonLabel_Close, UIControlState.Normal);
            DoneButton.TouchUpInside += DoneOnTouchUpInside;

            // Registers the cell class under its type name, the same string passed as the reuse
            // key in Bind.
            TableView.RegisterClassForCellReuse(typeof(UILibrarySectionCell), nameof(UILibrarySectionCell));
            // Automatic dimension lets each row size itself to the cell's content.
            TableView.RowHeight = UITableView.AutomaticDimension;
            TableView.AllowsSelection = false;

            this.View.BackgroundColor = UIColor.White;
        }

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, UILibraryViewModel> set)
        {
            // The source reuses cells by the key registered in ViewDidLoad and is assigned to the
            // table after its items binding is added.
            var tableViewSource = new MvxStandardTableViewSource(TableView, UITableViewCellStyle.Default, new NSString(nameof(UILibrarySectionCell)), "TitleText SubtitleText");
            set.Bind(tableViewSource).To(ur => ur.CategoriesCollection);
            TableView.Source = tableViewSource;
        }

        protected override void StyleViews(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, UILibraryViewModel> set)
        {
            // The close button is hidden whenever the view model reports a standard navigation
            // bar.
            set.Bind(DoneButton).For(cb => cb.Hidden).To(v => v.IsStandardNavigationBar);
        }

        /// <summary>
        /// Disposes each outlet; the null-conditional calls skip any outlet that was never
        /// connected.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            DoneButton?.Dispose();
            TableView?.Dispose();
            TitleLabel?.Dispose();
        }

        void DoneOnTouchUpInside(object sender, EventArgs args) { }
    }
}
