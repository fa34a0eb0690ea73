/*
 * Keeps UIKit and MvvmCross members that data binding reaches by reflection from being removed by
 * the Xamarin.iOS linker. The Preserve attribute keeps every member of this class. Each method
 * body gives the linker a static reference to members of one type, either by reading a property
 * and writing it back, by subscribing a handler, or by calling a method or constructor. The
 * self-assignments leave values unchanged when they run.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Input;
using MvvmCross.Binding.BindingContext;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Platforms.Ios.Views;
using MvvmCross.Plugin.Visibility;
using MvvmCross.ViewModels;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS
{
    [Preserve(AllMembers = true)]
    public class LinkerPleaseInclude
    {
        /// <summary>
        /// Calling Dispose is enough to keep that method on the task-based binding context.
        /// </summary>
        public void Include(MvxTaskBasedBindingContext c)
        {
            c.Dispose();
        }

        public void Include(UIButton uiButton)
        {
            // Subscribing keeps TouchUpInside, and the handler keeps both the Title getter and
            // SetTitle for the normal state.
            uiButton.TouchUpInside += (s, e) => { uiButton.SetTitle(uiButton.Title(UIControlState.Normal), UIControlState.Normal); };
        }

        public void Include(UIBarButtonItem barButton)
        {
            barButton.Clicked += (s, e) => { barButton.Title = barButton.Title; };
            barButton.Title = barButton.Title;
        }

        public void Include(UITextField textField)
        {
            // References both text-field events that two-way text binding relies on, plus the Text
            // getter and setter.
            textField.EditingDidEnd += (sender, args) => { textField.Text = textField.Text; };
            textField.EditingChanged += (sender, args) => { textField.Text = textField.Text; };
            textField.Text = textField.Text;
        }

        public void Include(UINavigationItem item)
        {
            item.Title = item.Title;
        }

        public void Include(UITextView textView)
        {
            // Keeps TextStorage's DidProcessEditing as well as Changed, so both text-view editing
            // notifications are kept.
            textView.TextStorage.DidProcessEditing += (object sender, NSTextStorageEventArgs e) => { textView.Text = textView.Text; };
            textView.Changed += (sender, args) => { textView.Text = textView.Text; };
            textView.Text = textView.Text;
        }

        public void Include(UILabel label)
        {
            label.Text = label.Text;
        }

        public void Include(UIImageView imageView)
        {
            imageView.Image = imageView.Image;
        }

        public void Include(UIDatePicker date)
        {
            date.ValueChanged += (sender, args) => { date.Date = date.Date; };
            date.Date = date.Date;
        }

        public void Include(UISlider slider)
        {
            slider.ValueChanged += (sender, args) => { slider.Value = slider.Value; };
            slider.Value = slider.Value;
        }

        public void Include(UIProgressView progress)
        {
            progress.Progress = progress.Progress;
        }

        public void Include(UISwitch sw)
        {
            sw.ValueChanged += (sender, args) => { sw.On = sw.On; };
            sw.On = sw.On;
        }

        public void Include(MvxViewController vc)
        {
            vc.Title = vc.Title;
        }

        public void Include(UIStepper s)
        {
            s.ValueChanged += (sender, args) => { s.Value = s.Value; };
            s.Value = s.Value;
        }

        public void Include(UIPageControl s)
        {
            s.ValueChanged += (sender, args) => { s.CurrentPage = s.CurrentPage; };
            s.CurrentPage = s.CurrentPage;
        }

        public void Include(UITableViewCell s)
        {
            // Keeps Text on both the main label and the detail label of the cell.
            s.TextLabel.Text = s.TextLabel.Text;
            s.DetailTextLabel.Text = s.DetailTextLabel.Text;
        }

        public void Include(INotifyCollectionChanged changed)
        {
            changed.CollectionChanged += (s, e) =>
            {
                // The local is discarded, but the read keeps the Action property.
                var action = e.Action;
            };
        }
        public void Include(ICommand command)
        {
            // Passing null to CanExecute keeps that method alongside the CanExecuteChanged event.
            command.CanExecuteChanged += (s, e) => { command.CanExecute(null); };
        }

        public void Include(MvxPropertyInjector injector)
        {
            // Assigning to the parameter changes only the local copy. What matters is the
            // reference to the parameterless constructor.
            injector = new MvxPropertyInjector();
        }

        public void Include(INotifyPropertyChanged changed)
        {
            changed.PropertyChanged += (sender, e) =>
            {
                var propertyName = e.PropertyName;
            };
        }

        /// <summary>
        /// The empty body still references both parameter types through the signature.
        /// </summary>
        public void Include(MvxNavigationService service, IMvxViewModelLoader loader)
        {
        }
        public void Include(UIImagePickerController uIImagePickerController)
        {
            // Each handler casts the sender back to the picker and dismisses it with animation,
            // which keeps the three completion events and DismissViewController.
            uIImagePickerController.FinishedPickingImage += (object s, UIImagePickerImagePickedEventArgs e) => { ((UIImagePickerController)s).DismissViewController(true, null); };
            uIImagePickerController.FinishedPickingMedia += (object s, UIImagePickerMediaPickedEventArgs e) => { ((UIImagePickerController)s).DismissViewController(true, null); };
            uIImagePickerController.Canceled += (sender, args) => { ((UIImagePickerController)sender).DismissViewController(true, null); };
        }

        public void Include(ConsoleColor color)
        {
            // Calling ToString on an enum value keeps the name lookup for ConsoleColor.
            var gategoryName = color.ToString();
        }

        /// <summary>
        /// Taking the converter as a parameter is enough to reference its type.
        /// </summary>
        public void IncludeConverter(MvxInvertedVisibilityValueConverter converter)
        {
        }

        public void IncludeConverter(MvxVisibilityValueConverter converter)
        {
        }

        public void Include(UITableView tableView)
        {
            var x = tableView.IndentationWidth;
            // The doubling has no effect outside this method. Only the property read matters.
            x += x;
        }

        public void Include(UIActivityIndicatorView tableView)
        {
            var x = tableView.IsAnimating;
            x = !x;
        }

        public void Include(UIView tableView)
        {
            var x = tableView.BackgroundColor;
            x = x;
        }
        public void Include()
        {
        }
    }
}
