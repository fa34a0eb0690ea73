/*
 * Base class for two-column rows. Subclasses assign FirstColumn and then SecondColumn, and each
 * setter removes the previous view, then adds and pins the new one. The first column is pinned to
 * the leading edge and the second to the trailing edge, at least 5 points to the right of the
 * first.
 */
using FenvaRex.Mobile.iOS.UILibrary;
using UIKit;

namespace FenvaRex.Mobile.iOS.Controls
{
    public abstract class CiTwoColumnStackItemViewBase : UIView
    {
        private UIView _firstColumn;

        public UIView FirstColumn
        {
            get => _firstColumn;

            protected set
            {
                // Removing the old view also removes its constraints to this view, so replacing a
                // column leaves no old constraints behind.
                _firstColumn?.RemoveFromSuperview();
                _firstColumn = value;
                _firstColumn.TranslatesAutoresizingMaskIntoConstraints = false;
                AddSubview(_firstColumn);
                _firstColumn.HookToParentVerticalCenter(this);
                _firstColumn.HookToParentVerticalMargin(this, 4);
                _firstColumn.LeftAnchor.ConstraintEqualTo(LeftAnchor).Active = true;
            }
        }

        private UIView _secondColumn;

        public UIView SecondColumn
        {
            get => _secondColumn;

            protected set
            {
                _secondColumn?.RemoveFromSuperview();
                _secondColumn = value;

                _secondColumn.TranslatesAutoresizingMaskIntoConstraints = false;
                AddSubview(_secondColumn);
                // This constraint refers to the first column's anchor, so FirstColumn must be set
                // before SecondColumn.
                _secondColumn.LeftAnchor.ConstraintGreaterThanOrEqualTo(_firstColumn.RightAnchor, 5).Active = true;
                _secondColumn.HookToParentVerticalCenter(this);
                _secondColumn.HookToParentVerticalMargin(this, 4);
                _secondColumn.RightAnchor.ConstraintEqualTo(RightAnchor).Active = true;
            }
        }
    }
}
