/*
 * Backs a text input dialog. Prepare copies the empty-field flag and the regex from the navigation
 * parameter. Each edit to the bound SubmittedText re-raises CanSubmit, which combines the
 * empty-field rule with the pattern check. Submit closes with the current text and Cancel closes
 * with null. InternalCloseAsync derives the close origin from whether that text is null.
 */
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.Models.Dialogs.Interfaces;
using FenvaRex.Mobile.Core.Models.Dialogs.TextInputPrompt;
using FenvaRex.Mobile.Core.Factories.CommandBuilders.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Commands;
using System.Text.RegularExpressions;

namespace FenvaRex.Mobile.Core.ViewModels.Dialogs
{
    public class TextInputPromptViewModel : InputPromptViewModel<ITextInputPromptParameter, ITextInputPromptResult>, ITextInputPromptViewModel
    {
        /// <summary>
        ///     Set via Prepare (IMvxViewModel)
        /// </summary>
        public ITextInputPromptParameter InputPromptParameters { get; private set; }
        
        private IMvxCommand _submitCommand;
        private IMvxCommand _cancelCommand;

        public TextInputPromptViewModel(ICommandBuilderFactory commandBuilderFactory) : base(commandBuilderFactory)
        {
        }

        /// <summary>
        ///     The text the user entered (bound to the entry field)
        /// </summary>
        public string SubmittedText
        {
            get => _submittedText;
            set
            {
                _submittedText = value;
                // CanSubmit has no backing field, so raising it here is what makes bindings
                // re-read it after each edit.
                RaisePropertyChanged(nameof(CanSubmit));
            }
        }
           
        /// <summary>
        ///     Prompts user for input
        /// </summary>
        public string Prompt
        {
            // The prompt text is shown through Title.
            get => Title;
            set
            {
                Title = value;
            }
        }

        /// <summary>
        ///     Allows the entry field to submit an empty value
        /// </summary>
        public bool AllowsEmptyField { get; private set; }

        /// <summary>
        ///     Regex pattern for text validation. Leave null for no restrictions
        /// </summary>
        public Regex Pattern { get; private set; }

        public override IMvxCommand SubmitCommand
        {
            // Built on first read and then reused; the lambda reads SubmittedText when it runs, so
            // an untouched field submits null and closes as CancelOrDismiss.
            get { return _submitCommand ??
                    (_submitCommand = new MvxCommand(() => InternalCloseAsync(SubmittedText)));
            }
        }
        
        public override IMvxCommand CancelCommand
        {
            // Null here is what makes InternalCloseAsync report CancelOrDismiss.
            get { return _cancelCommand ?? (_cancelCommand = new MvxCommand(() => InternalCloseAsync(null))); }
        }

        public bool CanSubmit
        {
            // Example: with AllowsEmptyField false and "" entered, the left side is false and the
            // pattern is never checked. With it true and "" entered, IsPatternMatch returns true
            // early.
            get { return (AllowsEmptyField || !string.IsNullOrEmpty(SubmittedText))
                                              && IsPatternMatch;
            }
        }

        private string _submittedText;
        private bool _isPatternMatch;
        private Regex _fieldValidationRegex;

        private bool IsPatternMatch
        {
            get
            {
                if (Pattern == null)
                    return true;
                
                // Regex does not override Equals, so the cached copy is replaced whenever Pattern
                // holds a different instance.
                if (_fieldValidationRegex == null || !(Equals(_fieldValidationRegex, Pattern)))
                    _fieldValidationRegex = Pattern;

                // Don't validate empty field strings
                if (string.IsNullOrEmpty(SubmittedText) && AllowsEmptyField)
                    return true;
                
                // From CanSubmit this is reached only with non-empty text, because the &&
                // short-circuits otherwise, so IsMatch never gets null from there.
                return _fieldValidationRegex.IsMatch(SubmittedText);
            }
        }

        /// <summary>
        /// Only null counts as a cancel, so an empty string submitted through SubmitCommand still
        /// reports Submit.
        /// </summary>
        private Task InternalCloseAsync(string submittedText) =>
            NavigationService.Close(this, (ITextInputPromptResult)new TextInputPromptResult(submittedText,
                submittedText == null ? TextInputCloseOrigin.CancelOrDismiss : TextInputCloseOrigin.Submit));

        ITextInputPromptParameter IResultViewModelBase<ITextInputPromptParameter, ITextInputPromptResult>.NavigationParameter => InputPromptParameters;
        public override void Prepare(ITextInputPromptParameter parameter)
        {
            InputPromptParameters = parameter;
            // The parameter is dereferenced without a check, so it must be non-null. CanSubmit is
            // not re-raised here.
            AllowsEmptyField = InputPromptParameters.AllowsEmptyField;
            Pattern = InputPromptParameters.Pattern;
        }
    }
}
