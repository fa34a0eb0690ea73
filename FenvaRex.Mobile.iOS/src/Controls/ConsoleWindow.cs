using FenvaRex.Mobile.iOS.Settings;
using Foundation;
using System;
using System.CodeDom.Compiler;
using System.Text;
using UIKit;

namespace FenvaRex.Mobile.iOS.Controls
{
    [Register("ConsoleWindow")]
    public partial class ConsoleWindow : UIView
    {
        private readonly StringBuilder _logBuilder = new StringBuilder();
        private bool _consoleScrollable;
        private readonly object _lock = new object();
        private Action _sendMainAction;
        private UIButton _consoleScrollButton;
        private UIButton _sendLogsButton;
        private UITextView _consoleTextView;

        public Action SendMainAction
        {
            set => this._sendMainAction = value;
        }

        public ConsoleWindow(IntPtr intPtr) : base(intPtr)
        {
        }

        public ConsoleWindow(CoreGraphics.CGRect frame)
        {
            this.Frame = frame;
            Create();
        }

        public void AppendText(string text)
        {
            lock (this._lock)
            {
                _logBuilder.Append(text + "\n");
            }
            InvokeOnMainThread(() =>
            {
                lock (this._lock)
                {
                    this._consoleTextView.AttributedText = new NSAttributedString(
                        this._logBuilder.ToString(),
                        font: UIFont.SystemFontOfSize(12),
                        foregroundColor: ViewColorSettings.BackgroundDark);
                    if (this._consoleScrollable)
                    {
                        if (this._consoleTextView.Text.Length <= 0)
                            return;
                        NSRange range = new NSRange(0, this._consoleTextView.Text.Length - 1);
                        this._consoleTextView.ScrollRangeToVisible(range);
                    }
                }
            });
        }

        private void SendLogsButtonTouchUpInside(object sender, EventArgs e)
        {
            this._sendMainAction();
        }

        private void ConsoleScrollButtonTouchUpInside(object sender, EventArgs e)
        {
            if (this._consoleScrollable)
                _consoleScrollButton.SetTitle("Scroll", UIControlState.Normal);
            else
                _consoleScrollButton.SetTitle("Scroll On", UIControlState.Normal);
            _consoleScrollable = !_consoleScrollable;
            AppendText("\n");
        }

        [Outlet]
        private UIButton ConsoleScrollButton
        {
            set => this._consoleScrollButton = value;
        }

        [Outlet]
        private UIButton SendLogsButton
        {
            set => this._sendLogsButton = value;
        }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        private UITextView ConsoleTextView
        {
            set => this._consoleTextView = value;
        }

        private void ReleaseDesignerOutlets()
        {
        }
    }

}
