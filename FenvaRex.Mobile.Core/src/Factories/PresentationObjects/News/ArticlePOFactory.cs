/*
 * Creates article presentation objects, each wrapping the close command passed in. With no state,
 * one instance can be shared, as NewsPOFactory shares it across every news list it builds.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Commands.News.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.News.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.News;
using FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces;
using MvvmCross.Commands;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.News
{
    public class ArticlePOFactory : IArticlePOFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArticlePOFactory() { }

        /// <summary>
        /// A new ArticlePO on each call.
        /// </summary>
        public IArticlePO Create(IMvxAsyncCommand closeCommand) => new ArticlePO(closeCommand);
    }
}
