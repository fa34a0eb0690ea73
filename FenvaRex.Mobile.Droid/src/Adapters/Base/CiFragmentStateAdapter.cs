/*
 * An abstract ViewPager2 fragment adapter that takes its page count from an untyped item
 * collection and turns page changes into a selected item. The constructor taking a Fragment
 * creates a page-change callback. Its handler looks up the item at the selected position, runs
 * SelectionChangedCommand if it can execute, and then stores the item in SelectedItem, which
 * raises PropertyChanged.
 */
using Android.Runtime;
using AndroidX.Fragment.App;
using AndroidX.ViewPager2.Adapter;
using FenvaRex.Mobile.Droid.Listeners;
using MvvmCross.Binding.Extensions;
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace FenvaRex.Mobile.Droid.Adapters.Base
{
    public abstract class CiFragmentStateAdapter : FragmentStateAdapter, INotifyPropertyChanged
    {
        private IEnumerable _itemSource;
        private object _selectedItem;

        protected CiFragmentStateAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event PropertyChangedEventHandler PropertyChanged;

        public OnPageChangeCallback OnPageChangeCallback { get; set; }

        public object SelectedItem
        {
            get => _selectedItem;
            set
            {
                _selectedItem = value;
                OnPropertyChanged();
            }
        }

        public IEnumerable ItemSource
        {
            get => _itemSource;
            set
            {
                _itemSource = value;
                // Makes the pager ask for ItemCount again and rebuild its pages for the new
                // collection.
                NotifyDataSetChanged();
            }
        }

        public ICommand SelectionChangedCommand { get; set; }

        /// <summary>
        /// A null source gives zero pages. Otherwise the count comes from an extension method that
        /// works on a plain IEnumerable.
        /// </summary>
        public override int ItemCount => ItemSource?.Count() ?? 0;

        protected CiFragmentStateAdapter(Fragment fragment) : base(fragment) => Initialize();

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        private void Initialize()
        {
            OnPageChangeCallback = new OnPageChangeCallback { OnPageSelectedDelegate = OnPageSelectedDelegate };
        }

        private void OnPageSelectedDelegate(int position)
        {
            // Gets the item at the page's position in the collection.
            var item = ItemSource.ElementAt(position);
            if (SelectionChangedCommand is ICommand command && command.CanExecute(item))
            {
                command.Execute(item);
            }

            // Set after the command runs, so PropertyChanged for SelectedItem is raised only after
            // the command has run.
            SelectedItem = item;
        }
    }
}
