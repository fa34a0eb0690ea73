/*
 * A shared base for screens. It builds the view either from a xib or in code. It then runs a fixed
 * ViewDidLoad pipeline of hooks around one MvvmCross binding set, which is applied once. Message
 * observers are registered on load, cleared and started on each appearance, and stopped on
 * disappearance, with a full stop only on dismissal. On appearance it also sets the active
 * spotlight payload, and after load it queues force-show payloads from visible spotlight cells. It
 * adds title labels, applies navigation-bar and underline colours, shows an unread-inbox badge,
 * and calls backdoor hooks for subclasses that implement the consumer interface.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime;
using System.Runtime.CompilerServices;
using ValreVio.Constants;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;
using FenvaRex.Mobile.Core.Services.AppInsights.Interfaces;
using FenvaRex.Mobile.Core.Settings.Constants;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.Helpers;
using FenvaRex.Mobile.iOS.Spotlight;
using FenvaRex.Mobile.iOS.ViewControllers.Base.Interfaces;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Base;
using FenvaRex.Mobile.iOS.Views;
using FenvaRex.Mobile.UITests.Backdoors;
using CoreGraphics;
using Foundation;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using MvvmCross.Platforms.Ios.Views;
using UIKit;
using SOLRIRO.Spotlight.Services.Payloads;

namespace FenvaRex.Mobile.iOS.ViewControllers.Base
{
    public abstract partial class ViewControllerBase<TViewModel> : MvxViewController<TViewModel>,
        IViewControllerBase, IMvxBindingContextOwner, INotifyPropertyChanged, IDialogDisplayer where TViewModel : class, IViewModelBase
    {
        /// <summary>
        /// Raised through OnPropertyChanged, so bindings that target this controller's own
        /// properties can see changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private readonly BusyLayer _spinnerGenerator;
        private readonly IMethodsInfoService _methodsInfoService;
        private readonly bool _previousAnimationState;
        /// <summary>
        /// Set only by the nib constructor. It decides whether LoadView loads the xib and whether
        /// ViewDidLoad builds the title label or calls CreateLayout and ApplyConstraints.
        /// </summary>
        private readonly bool _isXibUsedForLayout;
        private readonly IList<UITextField> _fieldsForNavigation;

        /// <summary>
        /// Held weakly, so IsAlive is checked before use because the recognizer may already have
        /// been collected.
        /// </summary>
        private WeakReference _tapGestureRecognizer;
        private UIColor _navigationBarColor;
        private UIColor _navigationBarUnderlineColor;
        private UnreadInboxCampaignsView _unreadInboxCampaignsView;
        /// <summary>
        /// Its Requested event drives the unread-inbox badge. It is subscribed in
        /// BindUnreadInboxMessages and unsubscribed in the setter and in ViewWillUnload.
        /// </summary>
        private ICiInteraction<IUnreadInboxCampaignsPO> _unreadInboxCampaignsUpdated;
        /// <summary>
        /// Cache for SpotlightInteractor.
        /// </summary>
        private SOLRIRO.Spotlight.Services.ISpotlightInteractor _spotlightInteractor;

        /// <summary>
        /// Each lifecycle helper returns early when this list is null.
        /// </summary>
        protected readonly List<IMessageObserver> Observers;

        /// <summary>
        /// This constructor needs to be explicitly defined only for framework backward compatibility (iOS6),
        /// otherwise app is crashing for iOS6 if controller is loaded from xib
        /// </summary>
        protected ViewControllerBase(string nibName, NSBundle bundle)
            : base(nibName, bundle)
        {
            // Marks a xib-backed screen. The parameterless constructor leaves this false, which
            // selects the code-built path.
            _isXibUsedForLayout = true;
        }

        /// <summary>
        /// This constructor needs to be explicitly defined only for framework backward compatibility (iOS6),
        /// </summary>
        protected ViewControllerBase()
        {
        }

        /// <summary>
        /// Detaches the handler from the previous interaction before replacing it, so the old one
        /// stops calling into this controller. The new value is not subscribed here;
        /// BindUnreadInboxMessages does that.
        /// </summary>
        public ICiInteraction<IUnreadInboxCampaignsPO> UnreadInboxCampaignsUpdated
        {
            set
            {
                if (_unreadInboxCampaignsUpdated != null)
                {
                    _unreadInboxCampaignsUpdated.Requested -= UnreadInboxCampaignsUpdatedOnRequested;
                }

                _unreadInboxCampaignsUpdated = value;
            }
        }

        /// <summary>
        /// The colour is stored and applied at once. ConfigureNavigationBarColor ignores a null
        /// colour or a missing navigation controller.
        /// </summary>
        public UIColor NavigationBarColor
        {
            set
            {
                _navigationBarColor = value;
                ConfigureNavigationBarColor();
            }
        }

        public UIColor NavigationBarUnderlineColor
        {
            set
            {
                // Returns early only when both values are null, which avoids a needless status-bar
                // refresh. Any other assignment, even the same colour again, is stored and
                // requests an update.
                if(_navigationBarUnderlineColor == null && value == null)
                {
                    return;
                }

                _navigationBarUnderlineColor = value;

                NavigationController?.SetNeedsStatusBarAppearanceUpdate();
            }
        }

        /// <summary>
        /// Resolved from the container on every access, with no caching.
        /// </summary>
        protected IIOsSpotlightInteractor SpotlightIosInteractor
        {
            get
            {
                return IocContainer.Get<IIOsSpotlightInteractor>();
            }
        }

        protected SOLRIRO.Spotlight.Services.ISpotlightInteractor SpotlightInteractor
        {
            get
            {
                // Cached after the first non-null result. If the container returns null, the ??
                // tries again on the next access, which is why callers null-check the result.
                return _spotlightInteractor ?? (_spotlightInteractor = IocContainer.Get< SOLRIRO.Spotlight.Services.ISpotlightInteractor >());
            }
        }

        protected IMethodsInfoService MethodsInfoService
        {
            get
            {
                return _methodsInfoService;
            }
        }

        protected virtual bool ShouldBindTitle
        {
            get
            {
                return true;
            }
        }

        protected virtual bool ShouldBindBackground
        {
            get
            {
                // True when the host view model implements IFullscreenBackgroundViewModel.
                return HostViewModel is IFullscreenBackgroundViewModel;
            }
        }

        protected virtual bool ShouldBindNavigationBarUnderline
        {
            get
            {
                // ViewWillAppear casts HostViewModel to INavigationHighlightViewModel directly
                // when this is true, so any override returning true needs a host view model that
                // implements it.
                return HostViewModel is INavigationHighlightViewModel;
            }
        }

        protected virtual bool ShouldRestorePreviousAnimationStateOnDisappear
        {
            get
            {
                // When true, ViewWillDisappear passes _previousAnimationState to
                // UIView.SetAnimationsEnabled.
                return false;
            }
        }

        protected virtual bool ShouldAddTitleToTheLeft
        {
            get
            {
                // When true, InitializeTitleLabel left-aligns both title labels and lets the
                // navigation label shrink its font to fit.
                return false;
            }
        }

        protected UITapGestureRecognizer TapGestureRecognizer
        {
            // Removes the stored recognizer from View if it is still alive, then stores the new
            // one weakly. Assigning null, as ViewWillDisappear does, only detaches the old one.
            // The new value is not added to View here.
            set
            {
                if (_tapGestureRecognizer != null && _tapGestureRecognizer.IsAlive)
                {
                    View.RemoveGestureRecognizer((UIGestureRecognizer)_tapGestureRecognizer.Target);
                }

                _tapGestureRecognizer = new WeakReference(value);
            }
        }

        protected IList<UITextField> FieldsForNavigation
        {
            get
            {
                return _fieldsForNavigation;
            }
        }

        public virtual void AfterLoad()
        {
        }

        public override void LoadView()
        {
            // Only a xib-backed screen loads its nib.
            if (_isXibUsedForLayout)
            {
                base.LoadView();
            }
            else
            {
                // A code-built screen starts as a blank white view the size of the screen, and
                // CreateLayout fills it in later.
                View = new UIView(UIScreen.MainScreen.Bounds)
                {
                    BackgroundColor = Colors.White
                };
            }
        }

        public override void ViewWillAppear(bool animated)
        {
            // Spotlight and underline setup happen before base.ViewWillAppear and repeat on every
            // appearance.
            if (HostViewModel != null)
            {
                // The host view model's route data is mapped to the active spotlight payload.
                SpotlightInteractor?.SetActivePayload(SpotlightDataMapper.Map(HostViewModel.RouteSpotlightData));

                if (ShouldBindNavigationBarUnderline)
                {
                    NavigationBarUnderlineColor = ((INavigationHighlightViewModel)HostViewModel).NavigationBarUnderlineColor;
                }
            }

            base.ViewWillAppear(animated);

            // A null observer list becomes an empty loop instead of throwing.
            foreach (var observer in Observers ?? new List<IMessageObserver>())
            {
                // Observers are cleared, except for their stop behaviour, before being started
                // again. This resets state carried over from the last time the screen was shown.
                observer.ClearExceptStopBehavior();
            }

            StartObservers();

            UnderRelease.IfNotNull(HostViewModel, viewModel => {
                BindingKey.GroupOnNothing(viewModel.RefreshDataOnAppear);
                });
        }

        public override void ViewDidLoad()
        {
            // The order below is the contract for subclasses: BeforeViewDidLoad, layout (title
            // label or CreateLayout and ApplyConstraints), StyleViews, BeforeBinding, Bind, and
            // finally applying the bindings.
            base.ViewDidLoad();

            BeforeViewDidLoad();

            // A single set is shared by the title label, StyleViews and Bind. None of its bindings
            // take effect until Apply.
            var set = this.CreateBindingSet<IMvxBindingContextOwner, TViewModel>();

            if (_isXibUsedForLayout)
            {
                InitializeTitleLabel(set);
            }
            else
            {
                CreateLayout();
                ApplyConstraints();
            }

            StyleViews(set);

            // Runs after styling and before Bind, so controls created here, such as table
            // adapters, exist when Bind refers to them.
            BeforeBinding();

            Bind(set);
            set.Apply();

            // Content does not extend under the navigation bar or tab bar.
            EdgesForExtendedLayout = UIRectEdge.None;

            RegisterObservers();

            // Runs last, when table views and their cells have already been created.
            SetSpotlightPayloads();
        }

        public override void ViewDidAppear(bool animated)
        {
            // Applies only to subclasses that implement the backdoor consumer. The parameter is
            // consumed before the action is triggered, and both happen before base.ViewDidAppear.
            var viewModelBackdoor = this as IIosBackdoorParameterConsumer;
            viewModelBackdoor?.ConsumeParameter();
            viewModelBackdoor?.TriggerBackdoorActionIfShould();
            base.ViewDidAppear(animated);
        }

        public override void ViewDidLayoutSubviews()
        {
            base.ViewDidLayoutSubviews();
            UpdateBusyLayerFrame();
        }

        public override void ViewWillDisappear(bool animated)
        {
            // Detaches any tap recognizer still attached.
            TapGestureRecognizer = null;

            if (ShouldRestorePreviousAnimationStateOnDisappear)
            {
                UIView.SetAnimationsEnabled(_previousAnimationState);
            }

            // Dismissal stops observers fully. Being covered or pushed over uses the lighter
            // StopOnViewDisappear, so the next appearance can restart them.
            var wasBeingDismissed = IsBeingDismissed;

            if (wasBeingDismissed)
            {
                StopObservers();
            }
            else
            {
                StopObserversOnDisappearing();
            }

            base.ViewWillDisappear(animated);

            // Field handlers are detached after the base call. A null field list ends the method
            // here.
            if (_fieldsForNavigation == null)
            {
                return;
            }

            foreach (var field in _fieldsForNavigation)
            {
                field.Ended -= OnEditingEnd;
            }
        }

        public override void ViewDidDisappear(bool animated)
        {
            base.ViewDidDisappear(animated);
            (this as IIosBackdoorParameterConsumer)?.TriggerBackdoorActionIfShould();
        }

        public override void ViewWillUnload()
        {
            // Detaches the badge handler, so the interaction no longer reaches this controller
            // once its view unloads.
            if (_unreadInboxCampaignsUpdated != null)
            {
                _unreadInboxCampaignsUpdated.Requested -= UnreadInboxCampaignsUpdatedOnRequested;
            }

            base.ViewWillUnload();
        }

        public void RemoveDefaultGestureRecognizer()
        {
            // Detaches the recognizer like the setter does, but keeps the weak reference.
            if (_tapGestureRecognizer != null && _tapGestureRecognizer.IsAlive)
            {
                View.RemoveGestureRecognizer((UIGestureRecognizer)_tapGestureRecognizer.Target);
            }
        }

        protected virtual void OnEditingEnd(object sender, EventArgs e)
        {
        }

        protected virtual void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TViewModel> set)
        {
        }

        protected virtual void SetupTexts()
        {
        }

        protected virtual void SetupAccessibilityIdentifiers()
        {
        }

        protected virtual void SetupColors()
        {
        }

        protected virtual void OnPropertyChanged([CallerMemberName] String propertyName = null)
        {
            // CallerMemberName fills in the calling property's name. With no subscribers, nothing
            // is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected void BindBusyLayer()
        {
            // Binds the view model's IsBusy and covers the whole View.
            this.BindBusyLayer(viewModel => viewModel.IsBusy, View);
        }

        protected void BindBusyLayer(Expression<Func<TViewModel, object>> isBusyExpression, UIView busyView)
        {
            // The extension builds a busy layer bound to the expression. It is added to busyView,
            // so only that view is covered.
            var busyLayer = this.BindBusyLayer(isBusyExpression);
            busyView.Add(busyLayer);
        }

        protected void UpdateBusyLayerFrame()
        {
            // Does nothing unless the busy layer exists. Otherwise it matches View.Frame on every
            // layout pass.
            if (_spinnerGenerator == null)
            {
                return;
            }

            _spinnerGenerator.Frame = View.Frame;
        }

        protected virtual void BeforeViewDidLoad()
        {
            // Initialization that should be done before EVERY xibless view is created
        }

        protected virtual void CreateLayout()
        {
            // Copies the current title once, on the code-built path only, without binding it, so
            // later title changes do not reach Title through this method.
            Title = HostViewModel.Title.CurrentValue;
        }

        protected virtual void ApplyConstraints()
        {
        }

        protected virtual void BeforeBinding()
        {
        }

        protected virtual void StyleViews(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TViewModel> set)
        {
            // The lookup uses the runtime type, so only a style registered for the exact subclass
            // applies, not one registered for a base class.
            if (Resources.Styles.ViewsStyles.ContainsKey(GetType()))
            {
                Resources.Styles.ViewsStyles[GetType()](set);
            }

            ViewHelper.RemoveLastItemSeparator(View);
            ViewHelper.AddAccessibilityIdentifier(View, AccessibilityIdentifierConstants.TestBridgeViewIdentifier);
            ViewHelper.SetNeedsLayoutOnAssociatedCells(View);
        }

        protected virtual void SetSpotlightPayloads()
        {
            if (SpotlightInteractor == null)
            {
                return;
            }

            // Walks this controller and its direct children. It finds every visible table view
            // nested in their views and collects the payloads of the spotlight-capable cells
            // currently on screen.
            var views = new[] {this}.Concat(ChildViewControllers)
                .SelectMany(x => ViewHelper.GetViewsRecursively(x.View).OfType<UITableView>())
                .Where(x => x.Hidden == false)
                .SelectMany(x => x.VisibleCells)
                .OfType<ViewCellWithSpotlightBase>()
                .Select(x => x.SpotlightPayload);

            foreach (var view in views)
            {
                // The legacy case is tested first, so a payload implementing both interfaces takes
                // the legacy path through the iOS interactor. Null payloads are skipped.
                switch (view)
                {
                    case null:
                        continue;
                    case ILegacySpotlightPayload legacy:
                        SpotlightIosInteractor.AddForceShowPayload(SpotlightDataMapper.MapToIosSpotlightData(legacy));
                        break;
                    case ISpotlightPayload payload:
                        SpotlightInteractor.AddForceShowPayload(payload);
                        break;
                }
            }
        }

        private void ConfigureNavigationBarColor()
        {
            // A null colour means nothing has been set, so the bar keeps its current colour.
            if (_navigationBarColor == null)
            {
                return;
            }

            // A screen outside a navigation stack has no bar to colour, so nothing is applied.
            if (NavigationController == null)
            {
                return;
            }

            NavigationController.SetNeedsStatusBarAppearanceUpdate();

            var navigationBarColor = _navigationBarColor;

            NavigationController.SetNavigationBarColor(color: navigationBarColor);
        }

        private void CreateUnreadInboxCampaignsViewIfNeeded(IUnreadInboxCampaignsPO campaigns)
        {
            // The badge view is created once and then reused. Its title is changed and redrawn
            // only when the unread-count text differs.
            if (_unreadInboxCampaignsView == null)
            {
                _unreadInboxCampaignsView = new UnreadInboxCampaignsView
                {
                    Title = campaigns.UnreadCountTitle
                };
            }
            else if (_unreadInboxCampaignsView.Title != campaigns.UnreadCountTitle)
            {
                _unreadInboxCampaignsView.Title = campaigns.UnreadCountTitle;
                _unreadInboxCampaignsView.SetNeedsDisplay();
            }

            // Assigned on every call, so the badge reappears even if the right bar item was
            // replaced in between.
            NavigationItem.RightBarButtonItem = _unreadInboxCampaignsView.BarButtonItem;
        }

        private void BindUnreadInboxMessages()
        {
            // An interaction that is already set is subscribed directly. Otherwise one is resolved
            // from the container and subscribed only if the result is non-null.
            if (_unreadInboxCampaignsUpdated != null)
            {
                _unreadInboxCampaignsUpdated.Requested += UnreadInboxCampaignsUpdatedOnRequested;
                return;
            }

            _unreadInboxCampaignsUpdated = Mvx.Resolve<ICiInteraction<IUnreadInboxCampaignsPO>>();

            if (_unreadInboxCampaignsUpdated != null)
            {
                _unreadInboxCampaignsUpdated.Requested += UnreadInboxCampaignsUpdatedOnRequested;
            }
        }

        private void UnreadInboxCampaignsUpdatedOnRequested(object sender,
            MvxValueEventArgs<IUnreadInboxCampaignsPO> args)
        {
            // The event may arrive off the main thread, so the badge's UIKit work is moved onto
            // it.
            InvokeOnMainThread(() => CreateUnreadInboxCampaignsViewIfNeeded(args.Value));
        }

        private void InitializeTitleLabel(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TViewModel> set)
        {
            // Two labels are built: one inside the view below the bar, and one used as the
            // navigation title view. Both share the bold medium font.
            var titleLabel = new UILabel
            {
                Font = Fonts.StandardBoldFontMedium,
                TextColor = Colors.NavigationBarBackgroundColor,
                AccessibilityIdentifier = AccessibilityIdentifierConstants.ScreenTitleLabel,
                BackgroundColor = UIColor.Clear
            };

            var navigationTitle = new UILabel
            {
                Font = Fonts.StandardBoldFontMedium,
                TextColor = Colors.White,
                AccessibilityIdentifier = AccessibilityIdentifierConstants.NavigationTitleLabel,
                BackgroundColor = UIColor.Clear
            };

            titleLabel.AdjustsFontSizeToFitWidth = true;

            if (ShouldAddTitleToTheLeft)
            {
                navigationTitle.AdjustsFontSizeToFitWidth = true;
                titleLabel.TextAlignment = UITextAlignment.Left;

                navigationTitle.TextAlignment = UITextAlignment.Left;
            }

            View.Add(titleLabel);

            navigationTitle.SizeToFit();

            const float offset = 0f;
            NavigationItem.TitleView = navigationTitle;

            if (ShouldBindTitle)
            {
                set.Bind(titleLabel)
                    .For(v => v.Text)
                    .To(viewModel => viewModel.Title);

                set.Bind(navigationTitle)
                    .For(v => v.Text)
                    .To(viewModel => viewModel.Title);

                // The navigation title is hidden while the view model reports IsLoading.
                set.Bind(navigationTitle)
                    .For(v => v.Hidden)
                    .To(viewModel => viewModel.IsLoading);
            }

            // With offset 0, the in-view title sits 60 points from the top, between the pager
            // title margins.
            View.AddConstraints(titleLabel.AtTopOf(View, 60 - offset),
                titleLabel.AtLeftOf(View, DimensionConstants.PagerTitleLeftMargin),
                titleLabel.AtRightOf(View, DimensionConstants.PagerTitleRightMargin));
        }

        private void RegisterObservers()
        {
            if (Observers == null)
            {
                return;
            }

            // Each observer registers once, when the view loads.
            foreach (var observer in Observers)
            {
                observer.Register();
            }
        }

        private void StartObservers()
        {
            if (Observers == null)
            {
                return;
            }

            // Each observer is started on every appearance, after being cleared in ViewWillAppear.
            foreach (var observer in Observers)
            {
                observer.Start();
            }
        }

        private void StopObserversOnDisappearing()
        {
            if (Observers == null)
            {
                return;
            }

            // Used when the screen is covered rather than dismissed.
            foreach (var observer in Observers)
            {
                observer.StopOnViewDisappear();
            }
        }

        private void StopObservers()
        {
            if (Observers == null)
            {
                return;
            }

            // A full stop, used only when the controller is being dismissed.
            foreach (var observer in Observers)
            {
                observer.Stop();
            }
        }

        private void OnViewTapped(UITapGestureRecognizer recognizer)
        {
        }

        private void RefreshView()
        {
        }
    }
}
