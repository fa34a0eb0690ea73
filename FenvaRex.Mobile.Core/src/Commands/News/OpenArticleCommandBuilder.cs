/*
 * Opens a headline's article on the news screen. It marks the story read, stores the headline on
 * the shared article object, shows it in a loading state, then fetches the story from the news
 * repository and maps it with Mapster. The headline is marked and the article made visible before
 * the await, so both change before the repository answers.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.Actions.News.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.News.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Commands.News
{
    public class OpenArticleCommandBuilder : AsyncGuardedDataContextCommandBuilder<INewsPO, IHeadlinePO>, IOpenArticleCommandBuilder
    {
        private readonly INewsRepository _newsRepository;
        private readonly IUserRepository _userRepository;
        private readonly IMapper _mapper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpenArticleCommandBuilder(
            INewsRepository newsRepository,
            IUserRepository userRepository,
            IMapper mapper)
        {
            _newsRepository = newsRepository;
            _userRepository = userRepository;
            _mapper = mapper;
        }

        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        /// <summary>
        /// Shows the headline's article at once and fills in its story when the repository returns
        /// it.
        /// </summary>
        protected override async Task ExecuteCommandAction(IHeadlinePO parameter, CancellationToken cancellationToken = default)
        {
            // Runs before the article is shown, so the headline's read flag is already set when
            // the list redraws.
            PrepareArticle(parameter);
            var article = DataContext.ArticlePO;
            article.HeadlinePO = parameter;
            article.IsVisible = true;
            article.IsLoading = true;
            // IsLoading is reset in finally. A failed or cancelled GetStory still clears it, and
            // the exception then leaves this method with StoryPO unchanged.
            try
            {
                var story = await _newsRepository.GetStory(parameter.StoryId, cancellationToken);
                article.StoryPO = _mapper.Map<IStoryPO>(story);
            }
            finally
            {
                article.IsLoading = false;
            }
        }

        /// <summary>
        /// Its only step at present is marking the story read.
        /// </summary>
        private void PrepareArticle(IHeadlinePO headline)
        {
            MarkStoryAsRead(headline);
        }

        private void MarkStoryAsRead(IHeadlinePO headline)
        {
            // Sets the flag on the headline, the object the news list reads from, and keeps the
            // story among the signed-in user's read news (ClearOutdatedNewsAction forgets it after a month).
            headline.IsReadByUser = true;
            // With no user or a null username, the headline flag is still set but nothing is
            // stored.
            var username = _userRepository.GetUser()?.Username;
            if (username == null)
                return;
            // ReadNews maps a username to a set of (story id, publish date) pairs; a user with no
            // entry gets a new set.
            var allReadNews = Storage.Settings.ReadNews;
            if (!allReadNews.TryGetValue(username, out var readNews))
                allReadNews[username] = readNews = new HashSet<(int, DateTime)>();
            // The HashSet keeps one copy of a pair, so opening story 42 twice stores (42, date)
            // once.
            readNews.Add((headline.StoryId, headline.PublishDate));
            // The dictionary is changed in place and then assigned back to the setting as a whole.
            Storage.Settings.ReadNews = allReadNews;
        }
    }
}
