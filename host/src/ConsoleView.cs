using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Presenters;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;

namespace FenvaRex.Host
{
    /// <summary>
    /// The console view of the app: presents the view model on top (title, bindable properties with
    /// their values, commands, the open dialog), runs its view lifecycle, shows the dialogs and
    /// reads typed lines: "set Name value", "run Command", "answer 1|2|cancel", "back", "show",
    /// "quit".
    /// </summary>
    public class ConsoleView : IMvxViewPresenter, INavigationInformationService, IDialogService, IConsoleWindowService, IUiTestBackdoorService, IFullScreenActionsPlatformService, SOLRIRO.Shared.Abstractions.Services.ISecureBrowserService
    {
        private readonly TextWriter _output;
        private readonly Stack<IMvxViewModel> _stack = new();
        private readonly object _lock = new();
        private (object Dialog, TaskCompletionSource<object> Answer)? _dialog;

        public ConsoleView(TextWriter output)
        {
            _output = output;
        }

        public IMvxViewModel Current
        {
            get { lock (_lock) return _stack.Count > 0 ? _stack.Peek() : null; }
        }

        #region Presenter

        public Task<bool> Show(MvxViewModelRequest request)
        {
            var viewModel = ((MvxViewModelInstanceRequest)request).ViewModelInstance;
            var below = Current;
            if (below != null)
                Disappear(below);
            lock (_lock) _stack.Push(viewModel);
            viewModel.ViewCreated();
            (viewModel as IViewModelBase)?.WillStart();
            Appear(viewModel);
            return Task.FromResult(true);
        }

        public Task<bool> Close(IMvxViewModel viewModel)
        {
            lock (_lock)
            {
                if (_stack.Count == 0 || _stack.Peek() != viewModel)
                    return Task.FromResult(false);
                _stack.Pop();
            }
            Disappear(viewModel);
            (viewModel as IViewModelBase)?.StopObservers();
            viewModel.ViewDestroy();
            if (Current != null)
                Appear(Current);
            return Task.FromResult(true);
        }

        public async Task<bool> ChangePresentation(MvxPresentationHint hint)
        {
            if (hint is not MvxPopToRootPresentationHint)
                return false;
            while (true)
            {
                IMvxViewModel top;
                lock (_lock)
                {
                    if (_stack.Count <= 1)
                        return true;
                    top = _stack.Peek();
                }
                await Close(top);
            }
        }

        private void Appear(IMvxViewModel viewModel)
        {
            viewModel.ViewAppearing();
            viewModel.ViewAppeared();
            if (viewModel is IViewModelBase viewModelBase)
            {
                viewModelBase.ViewStart();
                viewModelBase.OnAttachEvents();
                viewModelBase.ViewResume();
                viewModelBase.StartObservers();
            }
            viewModel.PropertyChanged += OnPropertyChanged;
            Print();
        }

        private void Disappear(IMvxViewModel viewModel)
        {
            viewModel.PropertyChanged -= OnPropertyChanged;
            if (viewModel is IViewModelBase viewModelBase)
            {
                viewModelBase.ViewPause();
                viewModelBase.StopObserversOnDisappearing();
                viewModelBase.OnDetachEvents();
            }
            viewModel.ViewDisappearing();
            viewModel.ViewDisappeared();
            if (viewModel is IViewModelBase ended)
                ended.ViewEnd();
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender == Current)
                _output.WriteLine($"  {e.PropertyName} = {Value(sender, e.PropertyName)}");
        }

        #endregion

        #region Navigation information (the page is the view model on top)

        public Task<string> GetCurrentPageName() => Task.FromResult(Current?.GetType().Name);

        public Task<Type> GetCurrentPageViewModelType() => Task.FromResult(Current?.GetType());

        public Task<IMvxViewModel> GetCurrentPageViewModel() => Task.FromResult(Current);

        #endregion

        #region Screen

        /// <summary>
        /// Writes the view model on top: its type and title, its bindable properties with their
        /// values, its commands and the dialog waiting for an answer.
        /// </summary>
        public void Print()
        {
            var viewModel = Current;
            if (viewModel == null)
            {
                _output.WriteLine("(no screen)");
                return;
            }
            var properties = viewModel.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0).ToList();
            _output.WriteLine($"== {viewModel.GetType().Name}: {(viewModel as IViewModelBase)?.Title}");
            foreach (var property in properties.Where(p => IsShown(p.PropertyType) && p.GetMethod?.IsPublic == true).OrderBy(p => p.Name))
                _output.WriteLine($"  {property.Name} = {Value(viewModel, property.Name)}{(property.SetMethod?.IsPublic == true ? " (settable)" : "")}");
            foreach (var command in properties.Where(p => typeof(ICommand).IsAssignableFrom(p.PropertyType)).OrderBy(p => p.Name))
                _output.WriteLine($"  [{command.Name}]");
            if (_dialog is { } dialog)
                PrintDialog(dialog.Dialog);
        }

        private static bool IsShown(Type type) =>
            type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || Nullable.GetUnderlyingType(type) is { } inner && IsShown(inner);

        private static object Value(object viewModel, string propertyName)
        {
            try
            {
                return viewModel.GetType().GetProperty(propertyName)?.GetValue(viewModel) ?? "(none)";
            }
            catch (TargetInvocationException exception)
            {
                return $"({exception.InnerException?.GetType().Name})";
            }
        }

        private void PrintDialog(object dialog)
        {
            switch (dialog)
            {
                case IDialog alert:
                    _output.WriteLine($"  ** {alert.Title}: {alert.Message}");
                    _output.WriteLine($"  ** answer 1 = {alert.FirstButtonText}{(alert.SecondButtonText != null ? $", answer 2 = {alert.SecondButtonText}" : "")}{(alert.IsCancellable ? ", answer cancel" : "")}");
                    break;
                case IPrompt prompt:
                    _output.WriteLine($"  ** {prompt.Title}: {prompt.Message} [{prompt.PromptText}]");
                    _output.WriteLine("  ** answer <text> | answer cancel");
                    break;
                case IActionSheet sheet:
                    _output.WriteLine($"  ** {sheet.Title}: {sheet.Message}");
                    foreach (var option in sheet.Options)
                        _output.WriteLine($"  ** answer {option.Id} = {option.Title}");
                    break;
            }
        }

        #endregion

        #region Input

        /// <summary>
        /// Reads lines until "quit" or the end of the input and acts on each.
        /// </summary>
        public void Run(TextReader input)
        {
            string line;
            while ((line = input.ReadLine()) != null && line.Trim() != "quit")
            {
                try
                {
                    Handle(line.Trim());
                }
                catch (Exception exception)
                {
                    _output.WriteLine($"  ! {exception.GetBaseException().Message}");
                }
            }
        }

        public void Handle(string line)
        {
            var parts = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            var viewModel = Current;
            switch (parts.FirstOrDefault())
            {
                case "set" when parts.Length == 3 && viewModel != null:
                    var property = viewModel.GetType().GetProperty(parts[1]) ?? throw new ArgumentException($"No property {parts[1]}");
                    var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    property.SetValue(viewModel, type.IsEnum ? Enum.Parse(type, parts[2]) : Convert.ChangeType(parts[2], type));
                    break;
                case "run" when parts.Length >= 2 && viewModel != null:
                    var command = (ICommand)viewModel.GetType().GetProperty(parts[1])?.GetValue(viewModel) ?? throw new ArgumentException($"No command {parts[1]}");
                    var parameter = parts.Length == 3 ? parts[2] : null;
                    if (!command.CanExecute(parameter))
                        throw new InvalidOperationException($"{parts[1]} cannot run now");
                    command.Execute(parameter);
                    break;
                case "answer" when parts.Length == 2 && _dialog is { } dialog:
                    _dialog = null;
                    dialog.Answer.SetResult(parts[1]);
                    break;
                case "back" when viewModel != null:
                    Close(viewModel).Wait();
                    break;
                case "show":
                    Print();
                    break;
                default:
                    _output.WriteLine("  ? set Name value | run Command [parameter] | answer 1|2|cancel | back | show | quit");
                    break;
            }
        }

        #endregion

        #region Dialogs

        public async Task<IDialogResult> ShowDialog(IDialog dialog)
        {
            var answer = (string)await Ask(dialog);
            return new DialogResult(answer switch { "1" => DialogOption.First, "2" => DialogOption.Second, _ => DialogOption.Canceled });
        }

        public async Task<IActionSheetOption> ShowActionSheet(IActionSheet actionSheet)
        {
            var answer = (string)await Ask(actionSheet);
            return actionSheet.Options.FirstOrDefault(option => option.Id.ToString() == answer);
        }

        public async Task<IPromptResult> ShowPrompt(IPrompt prompt)
        {
            var answer = (string)await Ask(prompt);
            return new PromptResult(answer != "cancel", answer);
        }

        public void ShowToast(string message) => _output.WriteLine($"  (toast) {message}");

        private Task<object> Ask(object dialog)
        {
            var answer = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
            _dialog = (dialog, answer);
            PrintDialog(dialog);
            return answer.Task;
        }

        #endregion

        #region Full-screen actions (a line over the screen)

        Task IFullScreenActionsPlatformService.Show(FenvaRex.Mobile.Core.Models.Common.Interfaces.IFullscreenActionDataPO data)
        {
            _output.WriteLine($"  (full screen {data.Type}) {data.Title}: {data.Message}");
            return Task.CompletedTask;
        }

        Task IFullScreenActionsPlatformService.Hide() => Task.CompletedTask;

        #endregion

        #region Secure browser (the address it would open)

        void SOLRIRO.Shared.Abstractions.Services.ISecureBrowserService.OpenUrl(string url) => _output.WriteLine($"  (browser) {url}");

        #endregion

        #region Console window and UI-test backdoors (the console is the window; no UI tests drive it)

        public IList<string> Logs { get; } = new List<string>();

        public bool IsSendingLogs => false;

        public IDictionary<FenvaRex.Mobile.Core.Enums.LogType, bool> SelectedLogs { get; } = new Dictionary<FenvaRex.Mobile.Core.Enums.LogType, bool>();

        public bool Enabled => false;

        public string SerializedValuesDictionary => "{}";

        public void SetConsoleState(bool isEnabled) { }

        public void UpdateView() => Print();

        public void Log(string message)
        {
            Logs.Add(message);
            _output.WriteLine($"  (log) {message}");
        }

        public Task SendEmailWithLogs() => Task.CompletedTask;

        public void HideConsoleWindow() { }

        public void Configure() { }

        public void AttachToView() { }

        public void ClearValues() { }

        #endregion
    }
}
