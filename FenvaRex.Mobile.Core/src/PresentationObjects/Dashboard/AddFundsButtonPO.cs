/*
 * Holds the label and command for an add-funds button on the dashboard. The text can only be set
 * through the two-argument constructor, while the command can also be replaced later through its
 * setter.
 */
namespace FenvaRex.Mobile.Core.PresentationObjects.Dashboard
{
    using System.Runtime.CompilerServices;
    using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
    using MvvmCross.Commands;

    public class AddFundsButtonPO : POBase
    {
        private IMvxCommand addFundsCommand;

        /// <summary>
        /// Leaves both Text and the command null until the command is assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AddFundsButtonPO()
        {
        }

        /// <summary>
        /// A button with its text and the command it runs.
        /// </summary>
        public AddFundsButtonPO(string text, IMvxCommand addFundsCommand)
        {
            Text = text;
            this.addFundsCommand = addFundsCommand;
        }

        public string Text { get; }

        public IMvxCommand AddFundsCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => addFundsCommand;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Plain field assignment with no property-change notice, so a view already bound
                // to the old command is not told about the swap.
                this.addFundsCommand = value;
            }
        }
    }
}
