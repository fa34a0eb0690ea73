/*
 * Backs the feedback screen and closes itself with a true result once the feedback request
 * succeeds. The constructor wires its parts together: it holds the feedback presentation object
 * and listens to its property changes, asks each command builder for a command bound to this view
 * model, and creates a hide-keyboard interaction. Connectivity events also act on the screen. A
 * lost connection runs the dismiss command, and a restored connection writes the current
 * application version into the feedback package.
 */
using System;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Commands.Feedback.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.PresentationObjects.Feedback.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.NavigationResult;
using FenvaRex.Mobile.Core.Services.Application.Interfaces;
using MvvmCross;
using Microsoft.AppCenter.Analytics;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.Menu
{
    /// <summary>
    /// Derives from ResultViewModelBase&lt;RefBool&gt;, so closing the screen hands a RefBool back
    /// to whoever opened it; the success path passes true.
    /// </summary>
    [Title("FeedbackViewModelTitle")]
    public class FeedbackViewModel : ResultViewModelBase<RefBool>, IFeedbackViewModel
    {
        #region Private members

        private readonly IFeedbackPO _feedbackPO;

        private readonly IMvxAsyncCommand _sendFeedbackCommand;

        private readonly IMvxAsyncCommand _dismissFeedbackCommand;

        private readonly ICiInteraction _hideKeyboardInteraction;

        /// <summary>
        /// Backing field for IsSendingRequest; only the property setter changes it, so change
        /// notifications stay in step.
        /// </summary>
        private bool _isSendingRequest;

        #endregion

        #region Constructors 

        public FeedbackViewModel(IFeedbackPO feedbackPO,
                                 ISendFeedbackCommandBuilder sendFeedbackCommandBuilder,
                                 IDismissFeedbackCommandBuilder dismissFeedbackCommandBuilder)
        {
            _feedbackPO = feedbackPO;
            // The subscription is made here rather than in OnAttachEvents, so request-state
            // changes are seen for the whole life of this view model.
            _feedbackPO.PropertyChanged += FeedbackModelOnPropertyChanged;

            // Each builder is given this view model and returns a command bound to it.
            _sendFeedbackCommand = sendFeedbackCommandBuilder.Get(this);
            _dismissFeedbackCommand = dismissFeedbackCommandBuilder.Get(this);

            _hideKeyboardInteraction = new CiInteraction();
        }

        #endregion

        #region Public properties 

        /// <inheritdoc />
        public IFeedbackPO FeedbackPO => _feedbackPO;

        /// <inheritdoc />
        public IMvxAsyncCommand SendFeedbackCommand => _sendFeedbackCommand;

        /// <inheritdoc />
        public IMvxAsyncCommand DismissFeedbackCommand => _dismissFeedbackCommand;

        /// <inheritdoc />
        public ICiInteraction HideKeyboardInteraction => _hideKeyboardInteraction;

        /// <inheritdoc />
        public bool IsSendingRequest
        {
            get => _isSendingRequest;
            set
            {
                // Returns early on an unchanged value, so bindings get no duplicate notifications.
                if (_isSendingRequest == value)
                    return;

                _isSendingRequest = value;
                RaisePropertyChanged(() => IsSendingRequest);
            }
        }

        #endregion

        #region Public methods 

        /// <inheritdoc />
        public override void OnAttachEvents()
        {
        }

        /// <inheritdoc />
        public override void OnDetachEvents()
        {
        }

        /// <inheritdoc />
        public override void OnConnectionLost()
        {
            // Execute starts the async dismiss command without awaiting it; this callback returns
            // before the dismissal finishes.
            DismissFeedbackCommand.Execute();
        }

        /// <inheritdoc />
        public override void OnConnectionRestored()
        {
            // The application info provider is resolved from the IoC container at call time, not
            // injected.
            FeedbackPO.FeedbackPackage.Version = Mvx.IoCProvider.Resolve<IApplicationInfoProvider>().VersionString;
        }

        #endregion

        #region Private methods 

        private void FeedbackModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Returns unless the changed property is ProcessFeedbackRequestState and its new value
            // is Success, so other properties and other states leave the screen open.
            if (e.PropertyName != nameof(IFeedbackPO.ProcessFeedbackRequestState) || FeedbackPO.ProcessFeedbackRequestState != ProcessFeedbackRequestState.Success)
                return;

            Analytics.TrackEvent(AnalyticsEventConstants.FeedbackSubmitted);
            // Closes this view model and passes true as the RefBool result to the caller.
            NavigationService.Close<RefBool>(this, true);
        }

        #endregion
    }
}
