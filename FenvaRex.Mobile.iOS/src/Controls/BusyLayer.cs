/*
 * Lays a clear cover view, an activity indicator and an info label over a controller's view, and
 * binds their visibility, spinning state and text to a view model's busy and info properties.
 * PutOnTopAndBind creates the three views, pins them over the target view through Center, and then
 * builds two MvvmCross binding sets on the controller. The first set is a shared busy set typed to
 * IViewModelBase; the second is typed to the caller's view model and carries the extra hide
 * condition. The views and the target view live in fields, so InitializeSpinnerView must run
 * before Center or UpdateSpinnerViewFrame.
 */
using System;
using System.Linq.Expressions;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.Localisation.V2;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.Controls
{
    public partial class BusyLayer
    {
        /// <summary>
        /// Tag passed to KeepValueSubscription on each busy binding except the label's text
        /// binding.
        /// </summary>
        private const string BusyLayerClearBindingsKey = nameof(BusyLayerClearBindingsKey);
        private const int InfoLabelMargin = 10;
        private const int InfoLabelHeight = 40;
        
        /// <summary>
        /// Controller whose View hosts the overlay; its View is also the fallback target when no
        /// busy view is given.
        /// </summary>
        private readonly UIViewController _viewController;

        private UIView _spinnerView;
        private UIActivityIndicatorView _spinner;
        private UILabel _infoLabel;
        /// <summary>
        /// View that the overlay is constrained to cover; it is replaced on each PutOnTopAndBind
        /// call.
        /// </summary>
        private UIView _busyView;

        public BusyLayer(UIViewController viewController)
        {
            _viewController = viewController;
        }

        public void PutOnTopAndBind<TViewModel>()
            where TViewModel : IViewModelBase
        {
            // The default hide condition is plain "not busy", the same source BindBusy uses, but
            // without the animating converter.
            PutOnTopAndBind<TViewModel>(vm => vm.IsBusy.IsFalse(), null);
        }
        
        public void PutOnTopAndBind<TViewModel>(Expression<Func<TViewModel, object>> isBusyExpression, UIView busyView)
        {
            // A null busyView means the overlay covers the whole controller view.
            _busyView = busyView ?? _viewController.View;
          
            InitializeSpinnerView();
            // Constraints are added right away, before the binding work handed off below.
            Center(_viewController);
            
            ApplicationUI.RunOnMainThread(() =>
            {
                // The controller must implement IMvxIosView for the binding sets, and both sets
                // bind against its data context.
                var owner = _viewController as IMvxIosView;
                // Typed to IViewModelBase so BindBusy can reach IsBusy, ShowInfo and InfoTitleText
                // whatever the concrete view model is.
                var busySet = owner.CreateBindingSet<IMvxIosView, IViewModelBase>();
                BindBusy(busySet);
                busySet.Apply();

                var set = owner.CreateBindingSet<IMvxIosView, TViewModel>();

                // A second Hidden binding on the cover view, driven by the caller's expression; it
                // writes the same property as the busy binding, so whichever source updates last
                // decides visibility.
                set.Bind(_spinnerView)
                    .For(j => j.Hidden)
                    .To(isBusyExpression)
                    .KeepValueSubscription(BusyLayerClearBindingsKey);
                    
                set.Apply();
            }, 250);
        }
        
        /// <summary>
        /// Adds the three views to the controller's view and pins them to the target view;
        /// InitializeSpinnerView must already have created them.
        /// </summary>
        public void Center(UIViewController uIViewController)
        {
            var spinnerView = _busyView ?? uIViewController.View;
     
            // The cover view is added first so the spinner and label sit above it.
            uIViewController.View.AddSubview(_spinnerView);
            uIViewController.View.AddSubview(_spinner);
            uIViewController.View.AddSubview(_infoLabel);
            
            // Turned off so that only the constraints below position these views.
            _spinner.TranslatesAutoresizingMaskIntoConstraints = false;
            _infoLabel.TranslatesAutoresizingMaskIntoConstraints = false;
            _spinnerView.TranslatesAutoresizingMaskIntoConstraints = false;
            
            // The spinner and cover view both match the target's edges. The label is inset 10
            // points on each side, and its centre sits at 0.85 of the target's centre Y, e.g. 340
            // for a target centred at 400.
            spinnerView.AddConstraints(new[]
            {
                NSLayoutConstraint.Create(_spinner, NSLayoutAttribute.Top, NSLayoutRelation.Equal, spinnerView, NSLayoutAttribute.Top, 1, 0),
                NSLayoutConstraint.Create(_spinner, NSLayoutAttribute.Left, NSLayoutRelation.Equal, spinnerView, NSLayoutAttribute.Left, 1, 0),
                NSLayoutConstraint.Create(_spinner, NSLayoutAttribute.Bottom, NSLayoutRelation.Equal, spinnerView, NSLayoutAttribute.Bottom, 1, 0),
                NSLayoutConstraint.Create(_spinner, NSLayoutAttribute.Right, NSLayoutRelation.Equal, spinnerView, NSLayoutAttribute.Right, 1, 0),
                
                NSLayoutConstraint.Create(_infoLabel, NSLayoutAttribute.CenterY, NSLayoutRelation.Equal, spinnerView, NSLayoutAttribute.CenterY, 0.85f, 0),
                NSLayoutConstraint.Create(_infoLabel, NSLayoutAttribute.Left, NSLayoutRelation.Equal, spinnerView, NSLayoutAttribute.Left, 1, InfoLabelMargin),
                NSLayoutConstraint.Create(_infoLabel, NSLayoutAttribute.Right, NSLayoutRelation.Equal, spinnerView, NSLayoutAttribute.Right, 1, -InfoLabelMargin),
                
                NSLayoutConstraint.Create(spinnerView, NSLayoutAttribute.Top, NSLayoutRelation.Equal, _spinnerView, NSLayoutAttribute.Top, 1, 0),
                NSLayoutConstraint.Create(spinnerView, NSLayoutAttribute.Bottom, NSLayoutRelation.Equal, _spinnerView, NSLayoutAttribute.Bottom, 1, 0),
                NSLayoutConstraint.Create(spinnerView, NSLayoutAttribute.Left, NSLayoutRelation.Equal, _spinnerView, NSLayoutAttribute.Left, 1, 0),
                NSLayoutConstraint.Create(spinnerView, NSLayoutAttribute.Right, NSLayoutRelation.Equal, _spinnerView, NSLayoutAttribute.Right, 1, 0),
            });
        }

        public void UpdateSpinnerViewFrame() 
        {
            // Resizes the cover view to the controller view's frame directly.
            _spinnerView.Frame = _viewController.View.Frame;
        }
        
        private void InitializeSpinnerView()
        {
            var spinnerView = _busyView ?? _viewController.View;
            
            _spinnerView = new UIView
            {
                BackgroundColor = UIColor.Clear
            };
            _spinner = CreateActivityIndicatorElement(spinnerView);
            // Starting frame, used before constraints apply: on a 375 by 812 target it is x 10, y
            // 406, width 355, height 40. The label starts hidden until its bindings run.
            _infoLabel = new UILabel
            {
                Frame = new CoreGraphics.CGRect(InfoLabelMargin, spinnerView.Frame.Height / 2, spinnerView.Frame.Width - InfoLabelMargin * 2, InfoLabelHeight),
                Hidden = true,
                LineBreakMode = UILineBreakMode.CharacterWrap,
                TextColor = UIColor.White,
                TextAlignment = UITextAlignment.Center
            };
        }

        private void BindBusy<TViewModel>(MvxFluentBindingDescriptionSet<IMvxIosView, TViewModel> set)
            where TViewModel : IViewModelBase
        {
            set.Bind(_spinner)
                .For(j => j.Hidden)
                .To(vm => vm.IsBusy.IsFalse())
                .WithConversion(new ConvertersLibrary.AnimateVisibilityConverter())
                .KeepValueSubscription(BusyLayerClearBindingsKey);
            
            set.Bind(_spinnerView)
                .For(j => j.Hidden)
                .To(vm => vm.IsBusy.IsFalse())
                .WithConversion(new ConvertersLibrary.AnimateVisibilityConverter())
                .KeepValueSubscription(BusyLayerClearBindingsKey);
            
            // Bound by name, so "Activated" must match a target binding registered for the
            // spinner's type.
            set.Bind(_spinner)
                .For("Activated")
                .To(vm => vm.IsBusy)
                .KeepValueSubscription(BusyLayerClearBindingsKey);
            
            // Two bindings write the label's Hidden: this one from IsBusy, with true as the
            // converter parameter, and the next one from ShowInfo; the later update wins.
            set.Bind(_infoLabel)
                .For(j => j.Hidden)
                .To(vm => vm.IsBusy.IsFalse())
                .WithConversion("MvxVisibilityValueConverter", true)
                .KeepValueSubscription(BusyLayerClearBindingsKey);
                
            set.Bind(_infoLabel)
                .For(j => j.Hidden)
                .To(vm => vm.ShowInfo.IsFalse())
                .WithConversion("MvxVisibilityValueConverter")
                .KeepValueSubscription(BusyLayerClearBindingsKey);
                
            // The only binding here without the clear-bindings tag.
            set.Bind(_infoLabel)
                .For(j => j.Text)
                .To(vm => vm.InfoTitleText);
        }
    }
}
