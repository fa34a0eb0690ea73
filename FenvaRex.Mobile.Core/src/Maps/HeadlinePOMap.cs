/*
 * Registers Mapster conversions for news. A headline becomes its list row, with its read state
 * worked out at mapping time. A story becomes the object holding its plain and HTML content. The
 * headline row also receives the injected task and timer factories, passed through unchanged. Read
 * state is looked up per signed-in user in the settings store, so the same story can show as read
 * for one user and unread for another.
 */
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.News;
using FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces;
using Mapster;

namespace FenvaRex.Mobile.Core.Maps
{
    public class HeadlinePOMap : IMap
    {
        /// <summary>
        /// Supplies the signed-in user whose read list IsReadByUser consults.
        /// </summary>
        readonly IUserRepository _userRepository;
        readonly ITaskFactory _taskFactory;
        readonly ITimerWrapperFactory _timerWrapperFactory;
        public HeadlinePOMap(
            IUserRepository userRepository, ITaskFactory taskFactory, ITimerWrapperFactory timerWrapperFactory)
        {
            // Stored for the lambdas, which read them only when an item is mapped.
            _userRepository = userRepository;
            _taskFactory = taskFactory;
            _timerWrapperFactory = timerWrapperFactory;
        }

        /// <summary>
        /// IsReadByUser runs once per mapped headline, so the row's read flag reflects the settings
        /// at that moment. A story counts as read when any stored entry has its id, so duplicate
        /// entries change nothing. A user with no stored list gets false.
        /// </summary>
        public void Register()
        {
            // A headline comes in read when the user opened its article before.
            TypeAdapterConfig<IHeadline, IHeadlinePO>
                .NewConfig()
                .MapWith(source => new HeadlinePO(source.Title, source.PublishDate, IsReadByUser(source.StoryId), source.StoryId, _taskFactory, _timerWrapperFactory));

            // The story of an opened headline.
            TypeAdapterConfig<IStory, IStoryPO>
                .NewConfig()
                .MapWith(source => new StoryPO { Content = source.Content, ContentInHtml = source.ContentInHtml });
        }

        /// <summary>
        /// The signed-in user's read news are kept in the settings.
        /// </summary>
        private bool IsReadByUser(int storyId) =>
            Storage.Settings.ReadNews.TryGetValue(_userRepository.GetUser()?.Username ?? string.Empty, out var readNews)
            && readNews.Any(news => news.newsId == storyId);
    }
}
