namespace FenvaRex.Mobile.Core.PresentationObjects.UILibrary
{
    using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

    /// <summary>
    /// One item of a modal presentation: its HTML text and, when it has one, its icon.
    /// </summary>
    public class ModalPresentationItemPO : POBase
    {
        public ModalPresentationItemPO(string htmlText, string iconPath)
        {
            HtmlText = htmlText;
            IconPath = iconPath;
        }

        public string HtmlText { get; }

        public string IconPath { get; }
    }
}
