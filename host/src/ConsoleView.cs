using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using FenvaRex.Domain.Models;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Models.Common;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.LogIn.Interfaces;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Presenters;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;
using Plugin.Fingerprint.Abstractions;
using FormattedText = FenvaRex.Mobile.Core.Models.FormattedText.FormattedText;

namespace FenvaRex.Host
{
    /// <summary>
    /// The console view of the app: presents the view model on top (title, bindable properties with
    /// their values, commands, its presentation objects and numbered list rows, the shell's tabs, the
    /// open dialog), runs its view lifecycle, shows the dialogs and reads typed lines: "set Name value",
    /// "run Command", "run Command #N" (row N as the parameter), "row N run Command [value]", "row N" (a row
    /// that is a page opens), "bar Type" (a navigation-bar action), "tab N", "answer 1|2|cancel", "back", "show", "quit". It is also the device's
    /// fingerprint reader, answered by "finger ok|fail".
    /// </summary>
    public class ConsoleView : IMvxViewPresenter, INavigationInformationService, IDialogService, IConsoleWindowService, IUiTestBackdoorService, IFullScreenActionsPlatformService, SOLRIRO.Shared.Abstractions.Services.ISecureBrowserService, INavigationStacksProvider, IFingerprint
    {
        private readonly TextWriter _output;
        private readonly Stack<IMvxViewModel> _stack = new();
        private readonly object _lock = new();
        /// <summary>The dialog waiting for its typed answer: one reference, so a line typed on another thread reads it whole.</summary>
        private sealed record OpenDialog(object Dialog, TaskCompletionSource<object> Answer);
        private OpenDialog _dialog;
        private readonly List<ISubscriber> _subscribed = new();
        private TaskCompletionSource<FingerprintAuthenticationResultStatus> _finger;

        public ConsoleView(TextWriter output)
        {
            _output = output;
        }

        public IMvxViewModel Current
        {
            get { lock (_lock) return _stack.Count > 0 ? _stack.Peek() : null; }
        }

        /// <summary>The console shows one stack of screens.</summary>
        public IEnumerable<IEnumerable<object>> NavigationStacks
        {
            get { lock (_lock) return [_stack.ToArray()]; }
        }

        #region Presenter

        public Task<bool> Show(MvxViewModelRequest request)
        {
            var viewModel = ((MvxViewModelInstanceRequest)request).ViewModelInstance;
            var below = Current;
            if (below != null)
                Disappear(below);
            // A root screen (the shell, the log-in) replaces the screens under it, as the heads' root activity or window does.
            if (Mvx.IoCProvider.CanResolve<IPresentationInfoService>() && Mvx.IoCProvider.Resolve<IPresentationInfoService>().IsRootViewModel(viewModel.GetType()))
                while (Current is { } replaced)
                {
                    lock (_lock) _stack.Pop();
                    (replaced as IViewModelBase)?.StopObservers();
                    replaced.ViewDestroy();
                }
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
            // As the shell's view does on resuming: its header follows the account's P&L.
            (viewModel as ShellViewModel)?.ClientFinancialOverviewHeaderPO?.Subscribe();
            viewModel.PropertyChanged += OnPropertyChanged;
            Print();
            // A list the screen fills through its own prepare command is filled as it is shown.
            foreach (var property in viewModel.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0 && typeof(INotifyCollectionChanged).IsAssignableFrom(p.PropertyType)))
                if (property.GetValue(viewModel) is IOwnedCollection { PrepareCommand: { } prepare } and ICollection { Count: 0 })
                    _ = prepare.ExecuteAsync();
        }

        private void Disappear(IMvxViewModel viewModel)
        {
            viewModel.PropertyChanged -= OnPropertyChanged;
            // The rows shown go with the screen, as the heads' lists unsubscribe their rows.
            lock (_subscribed)
            {
                _subscribed.ForEach(row => row.Unsubscribe());
                _subscribed.Clear();
            }
            (viewModel as ShellViewModel)?.ClientFinancialOverviewHeaderPO?.Unsubscribe();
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
            // A plain value's change is shown (a list or a part changed is seen on "show").
            if (sender == Current && !string.IsNullOrEmpty(e.PropertyName) && Value(sender, e.PropertyName) is var value && IsShown(value.GetType()))
                _output.WriteLine($"  {e.PropertyName} = {value}");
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
        /// values, its commands, its lists' numbered rows, its presentation objects (with theirs),
        /// the shell's tabs and the dialog waiting for an answer.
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
            foreach (var (type, action) in Bar(viewModel))
                _output.WriteLine($"  bar {type}: {Line(action)}");
            var shown = new HashSet<object>(ReferenceEqualityComparer.Instance);
            var row = 0;
            PrintLists(viewModel, "  ", shown, ref row);
            foreach (var (name, part) in PresentationObjects(viewModel))
            {
                _output.WriteLine($"  {name}: {Line(part)}");
                // Its own parts (the news list's open article) are shown under it.
                foreach (var (innerName, inner) in PresentationObjects(part).Where(po => !IsShown(po.Part.GetType())))
                {
                    _output.WriteLine($"    {name}.{innerName}: {Line(inner)}");
                    // And theirs (the V2 ticket's selected order type's OrderSummaryPO).
                    foreach (var (deepName, deep) in PresentationObjects(inner).Where(po => !IsShown(po.Part.GetType()) && po.Part != part))
                        _output.WriteLine($"      {name}.{innerName}.{deepName}: {Line(deep)}");
                }
                PrintLists(part, "    ", shown, ref row);
            }
            if (viewModel is ShellViewModel shell)
            {
                foreach (var (tab, number) in TabsOf(shell).Select((tab, index) => (tab, index + 1)))
                    _output.WriteLine($"  tab {number} = {tab.Title} ({tab.ViewModel}{(ViewModelType(tab.ViewModel) == null ? ": not built yet" : "")})");
            }
            if (_dialog is { } dialog)
                PrintDialog(dialog.Dialog);
        }

        private static bool IsShown(Type type) =>
            type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(Money) || typeof(FormattedText).IsAssignableFrom(type) ||
            Nullable.GetUnderlyingType(type) is { } inner && IsShown(inner);

        private void PrintLists(object part, string indent, HashSet<object> shown, ref int row)
        {
            foreach (var (name, rows) in Lists(part, shown))
            {
                _output.WriteLine($"{indent}{name}: {rows.Count} rows");
                foreach (var item in rows)
                {
                    // A row shown follows its live values, as the heads' lists subscribe their visible rows.
                    if (item is ISubscriber { Subscribed: false } subscriber)
                        lock (_subscribed)
                        {
                            subscriber.Subscribe();
                            _subscribed.Add(subscriber);
                        }
                    _output.WriteLine($"{indent}  #{++row} {item.GetType().Name}: {Line(item)}");
                    // A row's parts with their own commands (the Account header's inbox, help and settings entries) are shown under it.
                    foreach (var (partName, itemPart) in PresentationObjects(item).Where(po => !IsShown(po.Part.GetType()) && Properties(po.Part).Any(p => typeof(ICommand).IsAssignableFrom(p.PropertyType))))
                        _output.WriteLine($"{indent}      {partName}: {Line(itemPart)}");
                    // A row's own lists (a menu section's items, a picker's check boxes) are shown under it.
                    if (shown.Add(item))
                        PrintLists(item, indent + "    ", shown, ref row);
                }
            }
        }

        /// <summary>
        /// A presentation object's or a row's plain values and commands, on one line.
        /// </summary>
        private static string Line(object part) =>
            IsShown(part.GetType()) ? part.ToString() :
            string.Join(", ", Properties(part).Where(p => IsShown(p.PropertyType)).Select(p => $"{p.Name} = {Value(part, p.Name)}")) +
            string.Concat(Properties(part).Where(p => typeof(ICommand).IsAssignableFrom(p.PropertyType)).Select(p => $" [{p.Name}]"));

        private static IEnumerable<PropertyInfo> Properties(object part) =>
            part.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0 && p.GetMethod?.IsPublic == true).OrderBy(p => p.Name);

        private static object Read(object part, PropertyInfo property)
        {
            try
            {
                return property.GetValue(part);
            }
            catch (TargetInvocationException)
            {
                return null;
            }
        }

        /// <summary>
        /// The presentation objects a screen binds (e.g. the shell's header, a tab's PresentationObject) and the screens
        /// it hosts (the full-screen chart's mini ticket, the classic ticket's knockout, trade and order parts).
        /// </summary>
        private static IEnumerable<(string Name, object Part)> PresentationObjects(object viewModel) =>
            Properties(viewModel).Where(p => p.PropertyType.Name.EndsWith("PO") || typeof(IPOBase).IsAssignableFrom(p.PropertyType) || p.PropertyType.Name.EndsWith("ViewModel"))
                .Select(p => (p.Name, Part: Read(viewModel, p))).Where(po => po.Part != null);

        /// <summary>
        /// The lists a part binds (Items, OpenItems, CollectionItems, ...), each list once though it may stand under two names.
        /// </summary>
        private static IEnumerable<(string Name, List<object> Rows)> Lists(object part, HashSet<object> shown) =>
            Properties(part).Where(p => !typeof(ICommand).IsAssignableFrom(p.PropertyType)).Select(p => (p.Name, List: Read(part, p)))
                .Where(list => list.List is IList or INotifyCollectionChanged && list.List is IEnumerable and not string && shown.Add(list.List))
                .Select(list => (list.Name, ((IEnumerable)list.List).Cast<object>().ToList())).ToList();

        /// <summary>
        /// The screen's navigation-bar actions (a portfolio list's TopMenu: the positions' or orders' more menu), by their type.
        /// </summary>
        private static IEnumerable<(string Type, NavigationActionItem Action)> Bar(object viewModel) =>
            Properties(viewModel).Select(p => Read(viewModel, p)).OfType<NavigationBarActions>().SelectMany(bar => bar.Select(item => (item.Key.ToString(), item.Value)));

        /// <summary>
        /// The screen's rows, numbered from 1 as they are shown: its lists', then its presentation objects', each row followed by its own lists' rows.
        /// </summary>
        private static object Row(object viewModel, string number)
        {
            var shown = new HashSet<object>(ReferenceEqualityComparer.Instance);
            var rows = Rows(viewModel, shown).Concat(PresentationObjects(viewModel).SelectMany(po => Rows(po.Part, shown)));
            return int.TryParse(number.TrimStart('#'), out var index) && rows.ElementAtOrDefault(index - 1) is { } row ? row : throw new ArgumentException($"No row {number}");
        }

        private static IEnumerable<object> Rows(object part, HashSet<object> shown) =>
            Lists(part, shown).SelectMany(list => list.Rows).SelectMany(row => shown.Add(row) ? Rows(row, shown).Prepend(row) : [row]);

        /// <summary>
        /// A typed value: row N ("#N"), a list move ("from>to", the list's positions as the heads' adapters give them) or the text.
        /// </summary>
        private static object Parameter(object viewModel, string text) =>
            text.StartsWith('#') ? Row(viewModel, text) :
            text.Split('>') is [var from, var to] && int.TryParse(from, out var fromIndex) && int.TryParse(to, out var toIndex) ? new ListItemMoveIndices(fromIndex, toIndex) : text;

        /// <summary>
        /// Sets a property of the screen, or one down a dotted path (a hosted screen's, a presentation object's, an option's:
        /// "StopLossOption.Price"; a row's: "#3.IsSelected"), to the typed value, to row N, or empties it (no value), as the phone's fields and picks do.
        /// </summary>
        private static void Set(object viewModel, string path, string text)
        {
            var owner = Part(viewModel, path);
            var property = owner.GetType().GetProperty(path.Split('.')[^1]) ?? throw new ArgumentException($"No property {path}");
            var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            var value = text == null ? (type == typeof(string) ? "" : null) : Parameter(viewModel, text);
            property.SetValue(owner, value is not string typed || type == typeof(string) || type == typeof(object) ? value : type.IsEnum ? Enum.Parse(type, typed) : Convert.ChangeType(typed, type));
        }

        /// <summary>
        /// The part that holds the last name of a dotted path: down the properties and rows ("#3") its other names give.
        /// </summary>
        private static object Part(object viewModel, string path) =>
            path.Split('.').SkipLast(1).Aggregate(viewModel, (part, name) => name.StartsWith('#') ? Row(viewModel, name) : (part.GetType().GetProperty(name) ?? throw new ArgumentException($"No property {name}")).GetValue(part));

        /// <summary>
        /// The commands whose buttons the heads bind to an enabled flag (the Android and iOS heads' bindings), with that flag (down a dotted path from the command's owner).
        /// </summary>
        private static readonly Dictionary<string, string> EnabledFlags = new()
        {
            ["UpdateOrClosePositionCommand"] = "CanUpdateOrCloseTrade", ["ClosePositionCommand"] = "CanClose", ["UpdateCommand"] = "IsUpdateOrderButtonEnabled",
            ["ViewTransactionResultsCommand"] = "CanExecuteUpdate", ["SubmitCodeCommand"] = "IsSubmitEnabled", ["OpenAccountListCommand"] = "AccountSwitcherPO.ExpandEnabled",
        };

        /// <summary>
        /// The commands whose buttons the heads enable at one value of a property, with the command a tap on the disabled button
        /// runs (the Android head's DisabledClickCommand binding).
        /// </summary>
        private static readonly Dictionary<string, (string State, string EnabledAt, string DisabledClick)> EnabledStates = new()
        {
            ["PlaceTransactionCommand"] = ("TransactionPossibilityState", "CandidateForPossibility", "ShowNIGOMessageIfNeededCommand"),
        };

        /// <summary>
        /// A command of the part or of its presentation objects; one whose button is disabled (its enabled flag false) says so.
        /// </summary>
        private static ICommand Command(object part, string name)
        {
            foreach (var owner in new[] { part }.Concat(PresentationObjects(part).Select(po => po.Part)))
            {
                if (owner.GetType().GetProperty(name)?.GetValue(owner) is not ICommand command)
                    continue;
                if (EnabledFlags.TryGetValue(name, out var flag) && Part(owner, flag) is { } flagOwner && flagOwner.GetType().GetProperty(flag.Split('.')[^1])?.GetValue(flagOwner) is false)
                    throw new InvalidOperationException($"{name} is disabled ({flag} = False)");
                if (EnabledStates.TryGetValue(name, out var button) && owner.GetType().GetProperty(button.State)?.GetValue(owner) is { } state
                    && state.ToString() != button.EnabledAt)
                    return owner.GetType().GetProperty(button.DisabledClick)?.GetValue(owner) as ICommand
                        ?? throw new InvalidOperationException($"{name} is disabled ({button.State} = {state})");
                return command;
            }
            throw new ArgumentException($"No command {name}");
        }

        private static void Execute(ICommand command, string name, object parameter)
        {
            if (!command.CanExecute(parameter))
                throw new InvalidOperationException($"{name} cannot run now");
            command.Execute(parameter);
        }

        private static object Value(object viewModel, string propertyName)
        {
            try
            {
                // As the heads show them: a formatted text as its runs' text (the text views' FullText), money as its formatted amount.
                return viewModel.GetType().GetProperty(propertyName)?.GetValue(viewModel) switch
                {
                    FormattedText text => text.FullText,
                    Money money => money.IsEmpty ? null : money.FormattedWithCurrency,
                    var value => value
                } ?? "(none)";
            }
            catch (TargetInvocationException exception)
            {
                return $"({exception.InnerException?.GetType().Name})";
            }
            catch (ArgumentException)
            {
                // A property with a setter only: the heads bind it one way, to the view model.
                return "(write-only)";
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
                    // Each typed line is the user's activity, as the heads report a touch (it resets the inactivity timer).
                    if (Mvx.IoCProvider.CanResolve<IActivityIndicator>())
                        Mvx.IoCProvider.Resolve<IActivityIndicator>().IndicateActivity();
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
                case "set" when parts.Length >= 2 && viewModel != null:
                    Set(viewModel, parts[1], parts.ElementAtOrDefault(2));
                    break;
                case "run" when parts.Length >= 2 && viewModel != null:
                    // A command of the screen, or of its part down a dotted path ("PresentationObject.ArticlePO.CloseCommand"); a
                    // parameter that names a property of the screen is its value, as a head binds one ("run CancelOrderCommand Order").
                    Execute(Command(Part(viewModel, parts[1]), parts[1].Split('.')[^1]), parts[1],
                        parts.Length == 3 ? viewModel.GetType().GetProperty(parts[2])?.GetValue(viewModel) ?? Parameter(viewModel, parts[2]) : null);
                    break;
                case "row" when parts.Length == 3 && viewModel != null && parts[2].Split(' ', 3) is ["run", var name, ..] typed:
                    // As a tap on the row's control: the row, or its part down a dotted path ("MarketPO.BuyButtonCommand"), is the command's
                    // parameter; a typed value ("row 2 run SwitchOnChangedCommand true") is passed instead, as "run #2.SwitchOnChangedCommand true" does.
                    var row = Part(Row(viewModel, parts[1]), name);
                    Execute(Command(row, name.Split('.')[^1]), name, typed is [_, _, var value] ? Parameter(viewModel, value) : row);
                    break;
                case "bar" when parts.Length == 2 && viewModel != null:
                    // A tap on the screen's navigation-bar action of that type.
                    var action = Bar(viewModel).FirstOrDefault(item => item.Type == parts[1]).Action ?? throw new ArgumentException($"No bar action {parts[1]}");
                    Execute(action.Command, parts[1], null);
                    break;
                case "row" when parts.Length == 2 && viewModel != null:
                    // A row that is a page (a tab's pager) opens as the pager shows it.
                    var page = Row(viewModel, parts[1]) as IMvxViewModel ?? throw new ArgumentException($"Row {parts[1]} is no page");
                    Show(new MvxViewModelInstanceRequest(page)).Wait();
                    break;
                case "tab" when parts.Length == 2 && int.TryParse(parts[1], out var tab):
                    OpenTab(tab);
                    break;
                case "answer" when parts.Length == 2 && System.Threading.Interlocked.Exchange(ref _dialog, null) is { } dialog:
                    dialog.Answer.SetResult(parts[1]);
                    break;
                case "back" when viewModel?.GetType().GetProperty("PresentationObject")?.GetValue(viewModel) is INewsPO { IsShowingNewsForSingleMarket: false, ArticlePO.IsVisible: true } news:
                    // As the news screens' back (the Android head's NewsFragmentBase): an article open on the general list closes first.
                    news.ArticlePO.CloseCommand.Execute();
                    break;
                case "back" when viewModel is ISetUpViewModel setUp:
                    // As the set-up steps' back (the Android head's SetUpFragment.TryHandleBackButton): it skips the step.
                    setUp.SkipForNowCommand.Execute();
                    break;
                case "back" when viewModel != null:
                    Close(viewModel).Wait();
                    break;
                case "show":
                    Print();
                    break;
                case "shake":
                    // The device's shake, as its accelerometer tells it.
                    Mvx.IoCProvider.Resolve<MvvmCross.Plugin.Messenger.IMvxMessenger>().Publish(new FenvaRex.Mobile.Core.Messenger.Messages.Dev.DeviceShakeMessage(this));
                    break;
                case "offline" or "online":
                    // The device's network goes or comes back, as the connectivity watcher hears it.
                    Xamarin.Essentials.Connectivity.CurrentNetworkAccess = parts[0] == "online" ? Xamarin.Essentials.NetworkAccess.Internet : Xamarin.Essentials.NetworkAccess.None;
                    break;
                case "finger" when parts.Length == 2 && _finger is { } finger:
                    _finger = null;
                    finger.SetResult(parts[1] == "ok" ? FingerprintAuthenticationResultStatus.Succeeded : FingerprintAuthenticationResultStatus.Failed);
                    break;
                case "snackbar" when parts.Length == 2 && Snackbar is { } snackbar:
                    // The heads' snackbar: a tap, its button, or a touch that dismisses it; each takes it away (by its key, as the heads'
                    // dismissal does), and a dismissed one has had its time, as on its expiry.
                    Mvx.IoCProvider.Resolve<MvvmCross.Plugin.Messenger.IMvxMessenger>().Publish(FenvaRex.Mobile.Core.Messenger.Messages.SnackbarMessage.HideSnackbars(this, snackbar.Key));
                    var dismissed = parts[1] == "dismiss" && !snackbar.IsExpired;
                    snackbar.IsExpired |= dismissed;
                    (parts[1] == "tap" ? snackbar.SnackbarTappedCommand : parts[1] == "button" ? snackbar.ActionButtonTappedCommand : dismissed ? snackbar.SnackbarExpiredCommand : null)?.ExecuteAsync().Wait();
                    break;
                case "background" or "foreground":
                    // The device's own lifecycle: the app goes to the background or comes back.
                    Mvx.IoCProvider.Resolve<FenvaRex.Mobile.Core.Services.Interfaces.IApplicationStateInformer>().Inform(parts[0] == "background"
                        ? FenvaRex.Mobile.Core.Enums.ApplicationState.Background : FenvaRex.Mobile.Core.Enums.ApplicationState.Foreground);
                    break;
                case "push" when parts.Length >= 2:
                    // A push notification received while the app is open, or ("push background ...") in the background and tapped.
                    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    HostPushesAndLinks.Push(words[1] == "background", words.Skip(words[1] == "background" ? 2 : 1)).Wait();
                    break;
                case "link" when parts.Length == 2:
                    HostPushesAndLinks.OpenFromLink(parts[1]).ContinueWith(start => _output.WriteLine($"  ! {start.Exception?.GetBaseException().Message}"), TaskContinuationOptions.OnlyOnFaulted);
                    break;
                default:
                    _output.WriteLine("  ? set Name[.Name] [value|#N] | run Command [parameter|#N|from>to] | row N [run Command [value]] | bar Type | tab N | answer 1|2|cancel | back | show | background | foreground | offline | online | shake | finger ok|fail | snackbar tap|button|dismiss | push [background] category=C [mId=N] [oId=N] | link URL | quit");
                    break;
            }
        }

        #endregion

        #region Shell tabs (the heads' tab bar; a tab's view model is found by name, so one not built yet is listed)

        private static readonly (string Title, string ViewModel)[] Tabs =
        {
            ("Portfolio", "PortfolioViewModel"), ("Watchlists", "WatchlistsCollectionViewModel"), ("Markets", "MarketsSearchAndBrowseViewModel"),
            ("Price alerts", "PriceAlertsViewModel"), ("Account", "MenuViewModel"),
        };

        private static readonly (string Title, string ViewModel)[] MetaTraderTabs =
        {
            ("News", "NewsMetaTraderViewModel"), ("Calendar", "EconomicCalendarMetaTraderViewModel"), ("Add funds", "AddFundsMetaTraderViewModel"),
            ("Research", "MarketAnalysisMetaTraderViewModel"), ("Account", "MenuMetaTraderViewModel"),
        };

        private static (string Title, string ViewModel)[] TabsOf(ShellViewModel shell) => shell.IsMetaTraderUser ? MetaTraderTabs : Tabs;

        /// <summary>
        /// The view model of that name in the loaded assemblies; null while it is not built.
        /// </summary>
        private static Type ViewModelType(string name) =>
            AppDomain.CurrentDomain.GetAssemblies().Where(assembly => !assembly.IsDynamic).SelectMany(Types)
                .FirstOrDefault(type => type.Name == name && !type.IsAbstract && typeof(IMvxViewModel).IsAssignableFrom(type));

        private static IEnumerable<Type> Types(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException exception)
            {
                return exception.Types.Where(type => type != null);
            }
        }

        /// <summary>
        /// Opens tab N as the head's tab bar does: the screens over the shell give way, and the
        /// navigation service has the container build the tab's view model and shows it.
        /// </summary>
        private void OpenTab(int number)
        {
            ShellViewModel shell;
            lock (_lock) shell = _stack.OfType<ShellViewModel>().FirstOrDefault() ?? throw new InvalidOperationException("No shell");
            var (title, name) = TabsOf(shell).ElementAtOrDefault(number - 1);
            if (title == null)
                throw new ArgumentException($"No tab {number}");
            var type = ViewModelType(name) ?? throw new InvalidOperationException($"{title}: {name} is not built yet");
            while (Current != shell)
                Close(Current).Wait();
            Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate(type).Wait();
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

        /// <summary>The snackbar in front, as the snackbar observer shows it.</summary>
        public FenvaRex.Mobile.Core.Payloads.Snackbars.Interfaces.ISnackbarPayload Snackbar { get; set; }

        public void ShowSnackbar(string message) => _output.WriteLine(message == null ? "  (snackbar hidden)" : $"  (snackbar) {message}");

        private Task<object> Ask(object dialog)
        {
            var answer = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
            _dialog = new OpenDialog(dialog, answer);
            PrintDialog(dialog);
            return answer.Task;
        }

        #endregion

        #region Fingerprint reader (a typed "finger ok" or "finger fail" answers it)

        public Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false) => Task.FromResult(true);

        public async Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig, System.Threading.CancellationToken cancellationToken = default)
        {
            var finger = _finger = new TaskCompletionSource<FingerprintAuthenticationResultStatus>(TaskCreationOptions.RunContinuationsAsynchronously);
            _output.WriteLine($"  ** {authRequestConfig.Title}: {authRequestConfig.Reason} (finger ok | finger fail)");
            using (cancellationToken.Register(() => finger.TrySetResult(FingerprintAuthenticationResultStatus.Canceled)))
                return new FingerprintAuthenticationResult { AuthenticationResult = await finger.Task };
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
