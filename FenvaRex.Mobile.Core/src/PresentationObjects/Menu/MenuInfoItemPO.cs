/*
 * A settings row whose display flags are fixed when it is built and never change afterwards. Its
 * one command forwards the row itself to the Selected callback, and only when the row was built as
 * selectable.
 */
using System;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces.Base;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.Menu
{
    /// <summary>
    /// A settings row that tells a state (its description) and, when it can be selected, runs Selected as it is tapped.
    /// </summary>
    public class MenuInfoItemPO : MenuSwitchItemPO
    {
        public MenuInfoItemPO(bool canBeSelectedAndInteractive, bool showDivisionTop, bool showDivisionBottom, bool isDisclosureIndicatorVisible)
        {
            CanBeSelectedAndInteractive = canBeSelectedAndInteractive;
            ShowDivisionTop = showDivisionTop;
            ShowDivisionBottom = showDivisionBottom;
            IsDisclosureIndicatorVisible = isDisclosureIndicatorVisible;
            // The command has no CanExecute condition, so every tap runs it. It checks the flag on
            // each run: a non-selectable row, or one with no Selected callback, does nothing.
            SelectCommand = new MvxCommand(() =>
            {
                if (CanBeSelectedAndInteractive)
                    Selected?.Invoke(this);
            });
        }

        public bool CanBeSelectedAndInteractive { get; }

        public bool ShowDivisionTop { get; }

        public bool ShowDivisionBottom { get; }

        public bool IsDisclosureIndicatorVisible { get; }

        /// <summary>
        /// Selected is read each time the command runs, so a callback assigned after construction
        /// is still used on the next tap.
        /// </summary>
        public Action<IMenuItemPOBase> Selected { get; set; }

        public IMvxCommand SelectCommand { get; }
    }
}
