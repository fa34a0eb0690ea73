/*
 * A table cell built entirely in code that shows a diagnostic title on the left and a value on the
 * right. The constructor creates the two labels and then lays them out with a visual-format
 * constraint plus anchors. No nib is involved.
 */
using FenvaRex.Mobile.Application.BusinessLogic.Helpers;
using FenvaRex.Mobile.iOS.UILibrary;
using Foundation;
using MvvmCross.Platforms.Ios.Binding.Views;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Dev
{
    public class PerformanceDiagnosticTableViewCell : MvxTableViewCell
    {
        // Fields
        public static readonly NSString Key = new NSString("PerformanceDiagnosticTableViewCell");

        // Constructor
        protected PerformanceDiagnosticTableViewCell(IntPtr handle)
            : base(handle)
        {
            // The labels must exist before LayoutCell adds them to ContentView and constrains
            // them, so this order is required.
            BindCell();
            LayoutCell();
        }

        // Properties
        public CiLabel ValueLabel { get; private set; }

        public CiLabel TitleLabel { get; private set; }

        // Methods
        private void BindCell()
        {
            // Up to three lines let a long title wrap instead of pushing into the value column.
            TitleLabel = new CiLabel
            {
                StylePreference = CiLabelStylePreference.Diagnostics_Title,
                TranslatesAutoresizingMaskIntoConstraints = false,
                Lines = 3
            };

            ValueLabel = new CiLabel
            {
                StylePreference = CiLabelStylePreference.Diagnostics_Value,
                TranslatesAutoresizingMaskIntoConstraints = false,
                TextAlignment = UITextAlignment.Right
            };
        }

        private void LayoutCell()
        {
            ContentView.AddSubview(TitleLabel);
            ContentView.AddSubview(ValueLabel);

            // The title sits at the leading margin and the value at the trailing margin, with at
            // least 15 points between them.
            ContentView.AddConstraints(
                NSLayoutConstraint.FromVisualFormat("H:|-[titleLabel]-(>=15)-[valueLabel]-|", NSLayoutFormatOptions.DirectionLeadingToTrailing, null,
                                                    NSDictionary.FromObjectsAndKeys(new NSObject[] { TitleLabel, ValueLabel },
                                                                                    new NSObject[] { new NSString("titleLabel"), new NSString("valueLabel") })));
            // A fixed 60-point value width leaves the rest of the row, minus margins and the
            // 15-point gap, to the title.
            ValueLabel.WidthAnchor.ConstraintEqualTo(60).Active = true;
            // Both labels are centred vertically in ContentView, since the visual format only sets
            // horizontal positions.
            TitleLabel.CenterYAnchor.ConstraintEqualTo(ContentView.CenterYAnchor).Active = true;
            ValueLabel.CenterYAnchor.ConstraintEqualTo(ContentView.CenterYAnchor).Active = true;
        }
    }
}
