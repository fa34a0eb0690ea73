/*
 * Holds a news story's body in two forms, HTML and plain text, each raising a property change when
 * set.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using Humanizer;

namespace FenvaRex.Mobile.Core.PresentationObjects.News
{
    public class StoryPO : POBase, IStoryPO
    {
        private string _contentInHtml;
        private string _contentInText;

        /// <summary>
        /// Either form can be set alone; setting one leaves the other unchanged.
        /// </summary>
        public string ContentInHtml
        {
            get => _contentInHtml;
            set => SetProperty(ref _contentInHtml, value);
        }

        public string Content
        {
            // Content holds the plain-text form; ContentInHtml holds the HTML one.
            get => _contentInText;
            set => SetProperty(ref _contentInText, value);
        }
    }
}
