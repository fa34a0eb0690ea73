/*
 * Shows segmented controls. The fragment also listens to a view-model interaction that asks for a
 * segment button's title to change. AttachEvents takes the interaction from the view model, and
 * the property setter subscribes to it. DetachEvents unsubscribes. Each request looks up the
 * segmented control by id and passes the request's enum value and title to it.
 */
using FenvaRex.Mobile.Core.StateManagers;
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Fragments.Base;
using MvvmCross.Base;
using FenvaRex.Mobile.Core.Common;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using System;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Mobile.Droid.UILibrary;

namespace FenvaRex.Mobile.Droid.Fragments.UILibrary
{
    [CiDetailPresentation(typeof(InitialLoginViewModel), Resource.Id.initialLoginContentFrame, false, Resource.Animation.cardstack_animation_enter_right, Resource.Animation.cardstack_animation_exit_right, Resource.Animation.cardstack_animation_enter_right, Resource.Animation.cardstack_animation_exit_right, AddToBackStack = true)]
    public class UILibrarySegmentedControlsFragment : FragmentBase<UILibrarySegmentedControlsViewModel>
    {
        private ICiInteraction<(Enum, string)> _updateButtonTitleInteraction;

        /// <summary>
        /// The setter moves the handler from the old interaction to the new one, so at most one
        /// interaction is subscribed. A null value simply leaves the fragment unsubscribed.
        /// </summary>
        public ICiInteraction<(Enum, string)> UpdateButtonTitleInteraction
        {
            get => _updateButtonTitleInteraction;
            set
            {
                if (_updateButtonTitleInteraction != null)
                {
                    _updateButtonTitleInteraction.Requested -= UpdateButtonTitleInteractionOnRequested;
                }
                _updateButtonTitleInteraction = value;
                if (_updateButtonTitleInteraction != null)
                {
                    _updateButtonTitleInteraction.Requested += UpdateButtonTitleInteractionOnRequested;
                }
            }
        }

        protected override int FragmentId => Resource.Layout.fragment_ui_library_segmented_controls;

        protected override void AttachEvents()
        {
            base.AttachEvents();

            // After a Detach and Attach cycle with the same interaction, the setter's removal does
            // nothing and the add subscribes once again, so the handler is never attached twice.
            UpdateButtonTitleInteraction = ViewModel.UpdateButtonTitleInteraction;
        }

        protected override void DetachEvents()
        {
            base.DetachEvents();
            // Only the subscription is removed; the field keeps the interaction, and the next
            // AttachEvents replaces it.
            if (_updateButtonTitleInteraction != null)
            {
                _updateButtonTitleInteraction.Requested -= UpdateButtonTitleInteractionOnRequested;
            }
        }

        private void UpdateButtonTitleInteractionOnRequested(object sender, MvxValueEventArgs<(Enum, string)> e)
        {
            // The control is looked up on every request. Item1 selects the segment and Item2 is
            // the new title.
            FindViewById<CiListSelectorSegmentedControlView>(Resource.Id.StateSelectorSegmentedControlView)
                .UpdateButtonTitle(e.Value.Item1, e.Value.Item2);
        }
    }
}
