using FenvaRex.Mobile.Core.Actions.MetaTrader.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using System;

namespace FenvaRex.Mobile.Core.ViewModels.Base
{
    public class InitializationUrlViewModelBase<TDataContext> : WebBrowserViewModel
    {
        IInitializationViewModelActionBase<TDataContext> _initializationAction;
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
                    await _initializationAction.ExecuteAsync(_actionDataContext);
                });
                VisitedCurrentUrl = false;
            }

            base.ViewResume();
        }
    }
}
