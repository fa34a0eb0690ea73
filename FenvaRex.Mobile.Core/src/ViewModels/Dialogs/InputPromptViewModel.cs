/*
 * An abstract base for dialog view models that take a TParameter and return a TResult. Subclasses
 * supply the submit and cancel commands and can build them with the command builder factory passed
 * to the constructor.
 */
using FenvaRex.Mobile.Core.Factories.CommandBuilders.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Dialogs.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Dialogs
{
    public abstract class InputPromptViewModel<TParameter, TResult> : ResultViewModelBase<TParameter, TResult>, IInputPromptViewModel
    {
        protected readonly ICommandBuilderFactory CommandBuilderFactory;

        public abstract MvvmCross.Commands.IMvxCommand SubmitCommand { get; }
        public abstract MvvmCross.Commands.IMvxCommand CancelCommand { get; }

        public InputPromptViewModel(ICommandBuilderFactory commandBuilderFactory)
        {
            CommandBuilderFactory = commandBuilderFactory;
        }
    }
}
