/*
 * A developer screen that runs a performance diagnostic. Prepare copies the username, password and
 * connection state from the navigation parameter. The run command comes from a builder that is
 * handed this view model. DiagnosticResults and Logs are fixed collections that live as long as
 * the view model. DiagnosticResultsVisible follows whether any results exist. ConnectionAvailable
 * tracks the base class's connection-lost and connection-restored callbacks and notifies bindings
 * on each change.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Concurrency;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Dev.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Dev;
using FenvaRex.Mobile.Core.PresentationObjects.Dev.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.Dev
{
    [Title(TextId.DevOptionPerformanceDiagnostic)]
    public class PerformanceDiagnosticViewModel : ViewModelBase<INavigateToPerformanceDiagnosticViewModelParams>, IPerformanceDiagnosticViewModel
    {
        private string _username;
        private string _password;
        private bool _connectionAvailable;

        private readonly IMvxAsyncCommand _runCommand;
        private readonly ICiObservableCollection<IPerformanceDiagnosticResultPO> _diagnosticResults = new CiObservableCollection<IPerformanceDiagnosticResultPO>();
        private bool _diagnosticResultsVisible;

        /// <summary>
        /// The builder receives the view model while its constructor is still running, before
        /// Prepare has set the credentials.
        /// </summary>
        public PerformanceDiagnosticViewModel(IRunPerformanceDiagnosticCommandBuilder runPerformanceDiagnosticCommandBuilder)
        {
            _runCommand = runPerformanceDiagnosticCommandBuilder.Get(this);
            // The results show once the run has put any in.
            _diagnosticResults.CollectionChanged += (_, _) => DiagnosticResultsVisible = _diagnosticResults.Count > 0;
        }

        public IMvxAsyncCommand RunCommand => _runCommand;

        public ICiObservableCollection<IPerformanceDiagnosticResultPO> DiagnosticResults => _diagnosticResults;

        /// <summary>
        /// The steps' log lines, sent with the results.
        /// </summary>
        public IList<string> Logs { get; } = new List<string>();

        /// <summary>
        /// Only the constructor's collection handler sets this; its setter raises the change
        /// notification itself.
        /// </summary>
        public bool DiagnosticResultsVisible
        {
            get { return _diagnosticResultsVisible; }
            private set { _diagnosticResultsVisible = value; RaisePropertyChanged(() => DiagnosticResultsVisible); }
        }

        /// <summary>
        /// The value is kept in a private field and raises no change notification.
        /// </summary>
        public string Username
        {
            get => _username;
            set { _username = value; }
        }

        /// <summary>
        /// Like Username, it stores the value without raising a change notification.
        /// </summary>
        public string Password
        {
            get => _password;
            set { _password = value; }
        }

        /// <summary>
        /// Raises a change notification for bindings.
        /// </summary>
        public bool ConnectionAvailable
        {
            get => _connectionAvailable;
            set
            {
                _connectionAvailable = value;
                RaisePropertyChanged(nameof(ConnectionAvailable));
            }
        }

        /// <summary>
        /// Sets ConnectionAvailable to false through its setter, so the change notification fires.
        /// </summary>
        public override void OnConnectionLost()
        {
            ConnectionAvailable = false;
        }

        public override void OnConnectionRestored()
        {
            ConnectionAvailable = true;
        }

        /// <summary>
        /// Requires a non-null parameter; the password is converted by an extension method before
        /// being stored, and the connection flag's setter notifies bindings.
        /// </summary>
        public override void Prepare(INavigateToPerformanceDiagnosticViewModelParams parameter)
        {
            Username = parameter.Username;
            Password = parameter.Password.Unobfuscate();
            ConnectionAvailable = parameter.ConnectionAvailable;
        }
    }
}
