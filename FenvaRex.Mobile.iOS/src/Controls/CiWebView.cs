/*
 * Makes a WebKit web view complete awaited JavaScript calls from messages the page posts back.
 * Handlers are registered by name on the configuration's content controller. A success or failure
 * message completes the task source the caller assigned, and a failure also runs a reload hook
 * that subclasses can override.
 */
using FenvaRex.Mobile.Core.Common.Constants;
using FenvaRex.Mobile.UITestsInfrastructure.Interfaces;
using FenvaRex.Mobile.UITestsInfrastructure.Models;
using Foundation;
using MvvmCross.Base;
using MvvmCross.Platforms.Ios.WeakSubscription;
using MvvmCross.ViewModels;
using System;
using System.Threading.Tasks;
using WebKit;

namespace FenvaRex.Mobile.iOS.Controls {
    public class CiWebView : WKWebView {
        public bool ShouldExecuteScript { private get; set; }
        
        protected string CurrentlyExecutingScript { get; private set; }

        /// <summary>
        /// Must be assigned by the code that starts a script call before a result message arrives,
        /// because JavascriptMessageReceived completes it.
        /// </summary>
        protected System.Threading.Tasks.TaskCompletionSource<(bool success, NSObject result)> JsTaskCompletionSource {
            private get; set;
        }

        /// <summary>
        /// Removing first means a second registration under the same name replaces the handler
        /// instead of colliding with the existing one.
        /// </summary>
        public void SafeAddScriptMessageHandler(IWKScriptMessageHandler handler, string eventName) {
            this.RemoveScriptMessageHandler(eventName);
            this.AddScriptMessageHandler(handler, eventName);
        }

        public virtual void AddScriptMessageHandler(IWKScriptMessageHandler handler, string eventName) {
            this.Configuration.UserContentController.AddScriptMessageHandler(handler, eventName);
        }

        public virtual void RemoveScriptMessageHandler(string eventName)
            => this.Configuration.UserContentController.RemoveScriptMessageHandler(eventName);

        public virtual void JavascriptMessageReceived(WKScriptMessage message) {
            if(message.Name.Equals(ScriptMessageHandlerEventNames.FunctionExecutionSucceeded)) {
                var arrayResult = message.Body as NSArray;

                // The success body is an array whose second element, index 1, becomes the awaited
                // value; TrySetResult leaves an already completed task unchanged.
                this.JsTaskCompletionSource.TrySetResult((true, arrayResult.GetItem<NSObject>(1)));
                
                return;
            }

            if(message.Name.Equals(ScriptMessageHandlerEventNames.FunctionExecutionFailed)) {
                // The whole failure body is handed back as the result before the reload hook runs.
                this.JsTaskCompletionSource.TrySetResult((false, message.Body));
                this.ReloadPageAfterJsException();

                return;
            }
        }

        protected virtual void ReloadPageAfterJsException() { }

        protected void ClearQueuedScripts() { }

        private void InitializeUIDelegate() { }
    }
}
