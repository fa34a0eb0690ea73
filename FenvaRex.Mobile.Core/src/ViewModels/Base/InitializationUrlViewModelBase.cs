using FenvaRex.Mobile.Core.Actions.MetaTrader.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ViewModels;
using System;

namespace FenvaRex.Mobile.Core.ViewModels.Base
{
    public class InitializationUrlViewModelBase<TDataContext> : WebBrowserViewModel
    {
        IInitializationViewModelActionBase<TDataContext> _initializationAction;

        /// <summary>
        /// This screen, as the data context its initialization action fills.
        /// </summary>
        readonly TDataContext _actionDataContext;

        /// <summary>
        /// Set while the page still has to be initialized: from the start, so the first resume
        /// initializes it.
        /// </summary>
        protected bool VisitedCurrentUrl { get; set; } = true;

        /// <summary>
        /// Tells this screen's page apart (a subclass keys it, e.g. by the log-in).
        /// </summary>
        public string UniqueIdentifier { get; protected set; }

        public InitializationUrlViewModelBase(IInitializationViewModelActionBase<TDataContext> initializationAction)
        {
            InitializationAction = initializationAction;
            _actionDataContext = this is TDataContext dataContext ? dataContext : default;
            initializationAction?.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, _actionDataContext);
        }

        public override bool ShouldHideWebViewAndProgressForMetaTrader => true;
        protected IInitializationViewModelActionBase<TDataContext> InitializationAction
        {
            set => _initializationAction = value;
        }
        public override void ViewResume()
        {
            // The initialisation step runs only once per visited URL, because the flag is reset
            // right after.
            if (VisitedCurrentUrl && _initializationAction != null && _actionDataContext != null)
            {
                // Started without awaiting, so ViewResume returns at once and failures are not
                // observed here.
                System.Threading.Tasks.Task.Run(async () =>
                {
                    await _initializationAction.ExecuteGuarded();
                });
                VisitedCurrentUrl = false;
            }

            base.ViewResume();
        }
    }
}
