/*
 * Lets web content open popup windows, upload files and use the camera or microphone inside an
 * Android WebView. A window request builds a single secondary WebView, hands it to the page
 * through the transport message, and raises PopupRequested so the host can show it. Deep links
 * reported by the popup's client are re-raised as DeepLinkInvoked. At most one popup is held in
 * _popupWebView, and opening another closes the previous one first. Page permission requests are
 * granted only for camera and microphone, and only once the app holds the matching runtime
 * permission.
 */
using Android.Content;
using Android.OS;
using Android.Webkit;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using FenvaRex.Mobile.Droid.Controls.Base;
using Java.IO;
using Java.Lang;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Storage;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TaskExtensions = FenvaRex.Mobile.Core.Extensions.TaskExtensions.TaskExtensions;
using Uri = Android.Net.Uri;

namespace FenvaRex.Mobile.Droid.Controls.App;

public class ExtendedWebChromeClient : WebChromeClient
{
    private WebView _popupWebView;
    public event EventHandler<WebView> PopupRequested;
    public event EventHandler<System.Uri> DeepLinkInvoked;

    public override bool OnCreateWindow(WebView view, bool isDialog, bool isUserGesture, Message resultMsg)
    {
        // The popup first loads the opener's current URL before the transport ties it to the
        // page's new window.
        InitializePopupWebView(view.Url);
        InitializeAndShowPopup();
        ((WebView.WebViewTransport)resultMsg.Obj).WebView = _popupWebView;
        resultMsg.SendToTarget();
        return true;
    }

    public override bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams)
    {
        // The picker runs without blocking; returning true commits this class to answer the
        // callback, which OpenFileChooser does for both a picked file and a cancel.
        OpenFileChooser(filePathCallback).FireAndForget();
        return true;
    }

    public void ClosePopupWindow()
    {
        // With no popup open the call does nothing, so repeated calls are harmless.
        if (_popupWebView == null)
            return;

        OnCloseWindow(_popupWebView);
        _popupWebView.LoadUrl("javascript:window.close();");

        if (_popupWebView?.WebViewClient is EventNotifyingWebViewClient popupClient)
        {
            // Detaching before Dispose stops the old client from keeping a handler that points
            // back to this instance.
            popupClient.DeepLinkInvoked -= ClientOnDeepLinkInvoked;
        }

        _popupWebView?.Dispose();
        _popupWebView = null;
    }

    private void InitializePopupWebView(string url)
    {
        // Closing first keeps a single popup and drops the previous popup's deep-link handler.
        ClosePopupWindow();
        _popupWebView = new TouchInterceptingWebView(Platform.CurrentActivity);
        _popupWebView.Settings.UseWideViewPort = true;
        _popupWebView.Settings.LoadWithOverviewMode = true;
        _popupWebView.Settings.JavaScriptEnabled = true;
        _popupWebView.LoadUrl(url);
        // Using this instance as the popup's chrome client sends nested popups through
        // InitializePopupWebView too, where they replace the current popup.
        _popupWebView.SetWebChromeClient(this);
        _popupWebView.SetWebViewClient(new EventNotifyingWebViewClient());
        if (_popupWebView.WebViewClient is EventNotifyingWebViewClient popupClient)
        {
            popupClient.DeepLinkInvoked += ClientOnDeepLinkInvoked;
        }
    }

    private void ClientOnDeepLinkInvoked(object sender, System.Uri uri)
    {
        DeepLinkInvoked?.Invoke(this, uri);
    }

    private void InitializeAndShowPopup()
    {
        PopupRequested?.Invoke(this, _popupWebView);
    }

    private async Task OpenFileChooser(IValueCallback filePathCallback)
    {
        var result = await FenvaRex.Mobile.Droid.Utilities.FilePicker.FilePicker.ShowFileImportAsync();
        // A null result or empty path passes null to the callback, which tells WebView the chooser
        // was cancelled.
        if (result != null && !string.IsNullOrEmpty(result.Path))
        {
            var file = new Java.IO.File(result.Path);
            var uri = Uri.FromFile(file);
            filePathCallback.OnReceiveValue(new Uri[] { uri });
        }
        else
        {
            filePathCallback.OnReceiveValue(null);
        }
    }

    /// <summary>
    /// Resources are checked one at a time, so any runtime prompts appear in sequence. For example,
    /// a request for video and audio where camera is allowed but microphone is refused grants only
    /// video. Other resource types are skipped, and an empty grant list leads to a denial.
    /// </summary>
    public override async void OnPermissionRequest(PermissionRequest request)
    {
        var resources = request.GetResources();
        if (resources == null)
        {
            request.Deny();
            return;
        }

        var permissionsToGrant = new List<string>();

        foreach (var requestPermission in resources)
        {
            if (requestPermission.Equals(PermissionRequest.ResourceVideoCapture))
            {
                if (!await CheckAndRequestCameraPermissionIfNeeded())
                    continue;
            }
            else if (requestPermission.Equals(PermissionRequest.ResourceAudioCapture))
            {
                if (!await CheckAndRequestMicrophonePermissionIfNeeded())
                    continue;
            }
            else
            {
                continue;
            }

            permissionsToGrant.Add(requestPermission);
        }

        if (permissionsToGrant.Count == 0)
        {
            request.Deny();
            return;
        }

        // Grant permission
        request.Grant(permissionsToGrant.ToArray());
    }

    private async Task<bool> CheckAndRequestMicrophonePermissionIfNeeded()
    {
        PermissionStatus status = await Microsoft.Maui.ApplicationModel.Permissions.CheckStatusAsync<Microsoft.Maui.ApplicationModel.Permissions.Microphone>();
        // Asks the user only when the permission is not already granted, and reports true only if
        // the final status is Granted.
        if (status != PermissionStatus.Granted)
        {
            status = await Microsoft.Maui.ApplicationModel.Permissions.RequestAsync<Microsoft.Maui.ApplicationModel.Permissions.Microphone>();
        }

        return status == PermissionStatus.Granted;
    }

    private async Task<bool> CheckAndRequestCameraPermissionIfNeeded()
    {
        PermissionStatus status = await Microsoft.Maui.ApplicationModel.Permissions.CheckStatusAsync<Microsoft.Maui.ApplicationModel.Permissions.Camera>();
        // Follows the same check-then-request order as the microphone check, with an early false
        // when the request is refused.
        if (status != PermissionStatus.Granted)
        {
            status = await Microsoft.Maui.ApplicationModel.Permissions.RequestAsync<Microsoft.Maui.ApplicationModel.Permissions.Camera>();
            if (status != PermissionStatus.Granted)
            {
                return false;
            }
        }

        return true;
    }
}
