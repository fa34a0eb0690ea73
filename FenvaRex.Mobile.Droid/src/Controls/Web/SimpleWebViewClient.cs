/*
 * A WebView client that sends links ending in .pdf to a context extension instead of navigating to
 * them. It reports load results through FinishedLoading: true when a page finishes, false when the
 * main frame fails.
 */
using Android.Webkit;
using FenvaRex.Mobile.Droid.Extensions;

namespace FenvaRex.Mobile.Droid.Controls.Web
{
	public class SimpleWebViewClient : WebViewClient
	{
		public event EventHandler<bool> FinishedLoading;

		public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
		{
			string url = request?.Url?.ToString();
			// The match is case-sensitive and covers the whole URL, so ".PDF" or a query string
			// after ".pdf" leaves loading to the WebView.
			if (url != null && url.EndsWith(".pdf"))
            {
                view.Context.HandlePdfUrl(url);
                return true;
            }

			return false;
        }

		public override void OnPageFinished(WebView view, string url)
		{
			base.OnPageFinished(view, url);

			FinishedLoading?.Invoke(view, true);
		}

		public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
		{
			base.OnReceivedError(view, request, error);

			// Errors in subresources or iframes do not raise the event, and a null request counts
			// as a main-frame error.
			if (request == null || request.IsForMainFrame)
				FinishedLoading?.Invoke(view, false);
		}
		
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			
			// Clearing the event drops the references to its subscribers.
			if (disposing)
				FinishedLoading = null;
		}
	}
}
