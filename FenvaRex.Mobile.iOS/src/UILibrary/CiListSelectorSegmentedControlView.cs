using System;
using System.Collections.Generic;
using System.ComponentModel;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.iOS.UILibrary.Base;
using CoreGraphics;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary
{
    /// <summary>
    /// A segmented control containing multiple selectable buttons and staying in height with most UI base elements.
    /// </summary>
    [Register("CiListSelectorSegmentedControlView"), DesignTimeVisible(true)]
    public class CiListSelectorSegmentedControlView : CiSegmentedControlViewBase
    {
        #region Construtors
        /// <summary>
        /// Constructor required by iOS runtime, NOT to be used for anything => see 'Inside Xamarin.iOS.pdf' p. 20 - docs.xamarin.com/guides/ios/advanced_topics/backing_fields_and_the_nsobject_lifecycle_ios/<br />
        /// This implementation calls into the init methods without the <see cref="NotImplementedException"/>
        /// </summary>
        /// <param name="handle">Handle.</param>
        public CiListSelectorSegmentedControlView(IntPtr handle) : base(handle)
        { }

        /// <summary>
        /// Constructor used when loading the control from a XIB by the iOS runtime - not to be used for anything => see 'Inside Xamarin.iOS.pdf' p. 23 - docs.xamarin.com/guides/ios/advanced_topics/backing_fields_and_the_nsobject_lifecycle_ios/<br />
        /// This implementation calls into the init methods without the <see cref="NotImplementedException"/>
        /// </summary>
        /// <param name="coder">Coder.</param>
        public CiListSelectorSegmentedControlView(NSCoder coder) : base(coder)
        { }

        /// <summary>
        /// Constructor when initialising this control from code, not from iOS runtime or XIB - not to be used for anything => see 'Inside Xamarin.iOS.pdf' p. 23 - docs.xamarin.com/guides/ios/advanced_topics/backing_fields_and_the_nsobject_lifecycle_ios/
        /// This implementation calls into the init methods without the <see cref="NotImplementedException"/>
        /// </summary>
        /// <param name="frame">Frame.</param>
        public CiListSelectorSegmentedControlView(CGRect frame) : base(frame)
        { }

        /// <summary>
        /// Constructor used to create the view without frame specified.
        /// This implementation calls into the init methods without the <see cref="NotImplementedException"/>
        /// </summary>
        // ReSharper disable once EmptyConstructor
        public CiListSelectorSegmentedControlView() : base()
        { }
        #endregion

        #region Properties
        private readonly List<NSLayoutConstraint> _buttonWidthLimits = new List<NSLayoutConstraint>();

        public override bool Hidden
        {
            set
            {
                // Constraints are asked for before the base setter, so the next constraint pass
                // sees the new Hidden value.
                SetNeedsUpdateConstraints();
                base.Hidden = value;
            }
        }
        #endregion

        public void UpdateButtonTitle(Enum buttonType, string newTitle)
        {
            void setTitle(CiButton button)
            {
                // The accessibility identifier follows the title, so automation lookups change
                // when the title changes.
                button.AccessibilityIdentifier = $"{button.ButtonAccessibilityIDPrefix} {newTitle}";
                button.ButtonText = newTitle;
            }

            // Throws if buttonType has no button in ButtonDictionary.
            setTitle(ButtonDictionary[buttonType]);
        }

        #region Methods
        /// <summary>
        /// Layouts the subviews.
        /// </summary>
        public override void LayoutSubviews()
        {
            base.LayoutSubviews();

            var dictionaryLength = ButtonsDictionary.Count;

            // Splits the width left after the gaps evenly: a 300-point frame, 3 buttons and a
            // 10-point padding give (300 - 20) / 3 ≈ 93.3 points each.
            var totalButtonWidth = ((Frame.Width - ((dictionaryLength - 1) * Padding)) / dictionaryLength);

            // first create new list sorted by buttonkey values
            var sortedButtonArray = new CiButton[dictionaryLength];
            var count = 0;
            foreach (var key in ButtonsDictionary.Keys)
            {
                sortedButtonArray[count] = ButtonDictionary[key];
                count++;
            }
            // Array.Sort uses CiButton's comparison; a type that cannot be compared throws here.
            Array.Sort(sortedButtonArray);

            // then want for layout all buttons to sort size themselves to labels
            NSLayoutConstraint.DeactivateConstraints(_buttonWidthLimits.ToArray());
            _buttonWidthLimits.Clear();
            for (int i = 1; i < dictionaryLength; i++)
            {
                // Starting at 1 leaves the first button without a maximum width. The limits of the
                // previous layout pass are removed before new ones are added.
                var widthLimit = sortedButtonArray[i].WidthAnchor.ConstraintLessThanOrEqualTo(totalButtonWidth);
                widthLimit.Active = true;
                _buttonWidthLimits.Add(widthLimit);
            }

            // then want for all buttons to be as big of segment as possible
            this.SwitchToSegmentLayoutConstraints(totalButtonWidth, Frame.Width, sortedButtonArray);

            // The segmented control only ever allows one selected button.
            MultiSelectionEnabled = false;
        }

        protected override void SetConstraintsForContainer()
        {
            base.SetConstraintsForContainer();

            foreach (var key  in ButtonsDictionary.Keys)
            {
                // Buttons are added before ButtonsView, so ButtonsView sits above them in the view
                // order.
                ContainerView.AddSubview(ButtonDictionary[key]);
            }

            ContainerView.AddSubview(ButtonsView);
        }

        /// <summary>
        /// Sets the constraints for buttons.
        /// </summary>
        protected override void SetConstraintsForButtons()
        {
            base.SetConstraintsForButtons();

            // Stops here on an empty dictionary, where the width calculation would divide by zero.
            if (ButtonDictionary.Count == 0) return;

            var dictionaryLength = ButtonsDictionary.Count;

            // The same even split as in LayoutSubviews, using the frame width at this point.
            var totalButtonWidth = ((Frame.Width - ((dictionaryLength - 1) * Padding)) / dictionaryLength);

            // first create new list sorted by buttonkey values
            var sortedButtonArray = new CiButton[dictionaryLength];
            var count = 0;
            foreach (var key in ButtonsDictionary.Keys)
            {
                sortedButtonArray[count] = ButtonDictionary[key];
                count++;
            }
            Array.Sort(sortedButtonArray);

            // then want for layout all buttons to sort size themselves to labels
            NSLayoutConstraint.DeactivateConstraints(_buttonWidthLimits.ToArray());
            _buttonWidthLimits.Clear();
            for (int i = 1; i < dictionaryLength; i++)
            {
                var widthLimit = sortedButtonArray[i].WidthAnchor.ConstraintLessThanOrEqualTo(totalButtonWidth);
                widthLimit.Active = true;
                _buttonWidthLimits.Add(widthLimit);
            }

            // then want for all buttons to be as big of segment as possible
            this.SwitchToSegmentLayoutConstraints(totalButtonWidth, Frame.Width, sortedButtonArray);
        }
        #endregion
    }
}
