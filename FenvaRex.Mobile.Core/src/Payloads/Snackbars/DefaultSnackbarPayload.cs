using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.Payloads.Snackbars
{
    /// <summary>
    /// A snackbar with a title over its message and a close button; the key of the close button is its
    /// accessibility key, the value its label.
    /// </summary>
    public class DefaultSnackbarPayload : SnackbarPayload
    {
        public DefaultSnackbarPayload(string key, int width, string title, int index, bool cancelsOtherSnackbars, bool dismissOnAnyTouch,
            KeyValuePair<string, string> closeButton, string message)
        {
            Key = key;
            Width = width;
            Title = title;
            Index = index;
            CancelsOtherSnackbars = cancelsOtherSnackbars;
            DismissOnAnyTouch = dismissOnAnyTouch;
            ButtonText = closeButton.Value;
            Message = message;
        }

        public int Width { get; }

        public string Title { get; }

        /// <summary>
        /// Which of the screen's snackbars this is.
        /// </summary>
        public int Index { get; }
    }
}
