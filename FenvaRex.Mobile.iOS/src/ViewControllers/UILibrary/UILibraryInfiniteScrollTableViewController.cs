/*
 * Drives a demo screen with a table bound to the view model's Collection and two text fields whose
 * input views are pickers: one picks a Strategy override and one picks an items-from-end count.
 * Bind runs both setup methods before adding any binding, so the outlets must already be filled.
 * It then wires the table list, the Action-driven reload-and-scroll mapping and the invalidate
 * hook. A picker selection change flows through UpdateStrategy or UpdateItemsFromEnd. Each copies
 * the chosen label into its text field and passes the chosen value to the matching view-model
 * command.
 */
using System;
using System.Runtime.CompilerServices;
using CIABase.Abstractions;
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.iOS.Services.UI.Input;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using Foundation;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;
using static FenvaRex.Mobile.Core.ViewModels.UILibrary.UILibraryInfiniteScrollListViewViewModel;

namespace FenvaRex.Mobile.iOS.ViewControllers.UILibrary
{
    [Register("UILibraryInfiniteScrollTableViewController")]
    public class UILibraryInfiniteScrollTableViewController :
        ViewControllerBase<UILibraryInfiniteScrollListViewViewModel>
    {
        /// <summary>
        /// The picker view models are kept as fields so the update handlers can read the current
        /// SelectedItem after setup has returned.
        /// </summary>
        private MvxPickerViewModel _strategyPickerViewModel;
        private MvxPickerViewModel _itemsFromEndPickerViewModel;
        private UITableView _infiniteScrollTableView;
        private UITextField _strategyTextField;
        private UITextField _itemsFromEndTextField;

        /// <summary>
        /// These are setter-only outlet properties. The Outlet attribute lets view loading hand in
        /// the designer views, which are stored in the private fields that the rest of the class
        /// uses.
        /// </summary>
        [UsedImplicitly]
        [Outlet(nameof(InfiniteScrollTableView))]
        private UITableView InfiniteScrollTableView
        {
            set
            { _infiniteScrollTableView = value; }
        }

        [UsedImplicitly]
        [Outlet(nameof(StrategyTextField))]
        private UITextField StrategyTextField
        {
            set
            { _strategyTextField = value; }
        }

        [UsedImplicitly]
        [Outlet(nameof(ItemsFromEndTextField))]
        private UITextField ItemsFromEndTextField
        {
            set
            { _itemsFromEndTextField = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, UILibraryInfiniteScrollListViewViewModel> set)
        {
            SetupStrategyTextField();
            SetupItemsFromEndTextField();

            set
                .BindList(_infiniteScrollTableView, ViewModel.Collection);

            set
                .Apply();

            // Changes to the view model's Action reach the table through a
            // TableViewReloadAndScroll mapping. InvalidateCollection is routed separately to
            // Invalidate on the nested binding.
            set
                .BindPropertiesWithMapping(ViewModel, () => this._infiniteScrollTableView, v => v.Action, StyleBinding.Create(new TableViewReloadAndScroll()));

            set.NestedBinding(nameof(UILibraryInfiniteScrollListViewViewModel.InvalidateCollection), b => b.Invalidate());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetupStrategyTextField()
        {
            // Each row pairs the value sent to the view model with its display text. The first row
            // carries a null Strategy, shown as "null".
            var model = new[] {
                    new Tuple<Strategy?, string>(null, "null"),
                    new Tuple<Strategy?, string>(Strategy.Delta, Strategy.Delta.ToString()),
                    new Tuple<Strategy?, string>(Strategy.FromItem, Strategy.FromItem.ToString()),
                    new Tuple<Strategy?, string>(Strategy.FromEnd, Strategy.FromEnd.ToString()),
                    new Tuple<Strategy?, string>(Strategy.ToEnd, Strategy.ToEnd.ToString()),
                    new Tuple<Strategy?, string>(Strategy.Full, Strategy.Full.ToString()),
            };
            // FindIndex returns the row whose value equals the current override, or -1 when none
            // does. The override must therefore be null or one of the five listed strategies for
            // the indexing below to succeed.
            var selectedIndex = Array.FindIndex(model, o => o != null && o.Item1 == ViewModel._strategyOverride);

            var pickerView = new UIPickerView();
            _strategyPickerViewModel = new MvxPickerViewModel(pickerView);
            _strategyPickerViewModel.ItemsSource = model;
            pickerView.Model = _strategyPickerViewModel;
            // The initial selection is set before SelectedItemChanged is subscribed. Seeding the
            // picker therefore cannot reach UpdateStrategy or send a command back to the view
            // model.
            _strategyPickerViewModel.SelectedItem = model[selectedIndex];
            _strategyPickerViewModel.SelectedItemChanged += (sender, e) => UpdateStrategy();
            // Using the picker as InputView makes it appear in place of the keyboard when the
            // field becomes first responder.
            _strategyTextField.InputView = pickerView;
            _strategyTextField.Text = model[selectedIndex].Item2;
            AddGestureRecognizers(_strategyTextField);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetupItemsFromEndTextField()
        {
            // The -1 row is shown as "default", and choosing it sends -1 to the view model. Each
            // other row sends its shown number; for example, the "150" row sends 150.
            var model = new[] {
                    new Tuple<int, string>(-1, "default"),
                    new Tuple<int, string>(50, "50"),
                    new Tuple<int, string>(100, "100"),
                    new Tuple<int, string>(150, "150"),
                    new Tuple<int, string>(200, "200"),
            };

            var selectedIndex = Array.FindIndex(model, o => o != null && o.Item1 == ViewModel._itemsFromEnd);
            var pickerView = new UIPickerView();
            _itemsFromEndPickerViewModel = new MvxPickerViewModel(pickerView);
            _itemsFromEndPickerViewModel.ItemsSource = model;
            pickerView.Model = _itemsFromEndPickerViewModel;
            _itemsFromEndPickerViewModel.SelectedItem = model[selectedIndex];
            _itemsFromEndPickerViewModel.SelectedItemChanged += (sender, e) => UpdateItemsFromEnd();
            _itemsFromEndTextField.InputView = pickerView;
            _itemsFromEndTextField.Text = model[selectedIndex].Item2;
            AddGestureRecognizers(_itemsFromEndTextField);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateStrategy()
        {
            // The cast holds because ItemsSource was filled only with Tuple<Strategy?, string>
            // rows.
            var selected = (Tuple<Strategy?, string>)_strategyPickerViewModel.SelectedItem;
            _strategyTextField.Text = selected.Item2;
            ViewModel.UpdateStrategyCommand(selected.Item1);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateItemsFromEnd()
        {
            // For example, choosing the "100" row sets the text to "100" and calls
            // UpdateItemsFromEndCommand(100).
            var selected = (Tuple<int, string>)_itemsFromEndPickerViewModel.SelectedItem;
            _itemsFromEndTextField.Text = selected.Item2;
            ViewModel.UpdateItemsFromEndCommand(selected.Item1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddGestureRecognizers(UITextField textField)
        {
            // Either a tap or a pan makes the field first responder, which opens its picker. Each
            // call adds a new pair of recognizers, and each field is set up once from Bind.
            textField.AddGestureRecognizer(new UITapGestureRecognizer(() => textField.BecomeFirstResponder()));
            textField.AddGestureRecognizer(new UIPanGestureRecognizer(() => textField.BecomeFirstResponder()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReleaseDesignerOutlets()
        {
        }
    }
}
