/*
 * Holds the state of an open news article: its headline and story presentation objects plus
 * visible and loading flags, each raising a property change when set through SetProperty.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.News
{
    public class ArticlePO : POBase, IArticlePO
    {
        private IHeadlinePO _headlinePO;
        private IStoryPO _storyPO;
        private bool _isLoading;
        private bool _isVisible;
        private readonly IMvxAsyncCommand _closeCommand;

        /// <summary>
        /// The close command is supplied by the creator and stays fixed for the object's lifetime;
        /// no setter replaces it.
        /// </summary>
        public ArticlePO(IMvxAsyncCommand closeCommand) =>
            _closeCommand = closeCommand;

        public IMvxAsyncCommand CloseCommand => _closeCommand;

        public IHeadlinePO HeadlinePO
        {
            get => _headlinePO;
            set => SetProperty(ref _headlinePO, value);
        }

        public IStoryPO StoryPO
        {
            get => _storyPO;
            set => SetProperty(ref _storyPO, value);
        }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }
    }
}
