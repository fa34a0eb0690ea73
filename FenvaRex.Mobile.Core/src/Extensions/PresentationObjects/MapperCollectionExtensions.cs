using System.Collections.Generic;
using System.Linq;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Extensions.PresentationObjects
{
    public static class MapperCollectionExtensions
    {
        /// <summary>
        /// Maps each item on its own, so the list keeps the source's order.
        /// </summary>
        public static List<TDestination> MapCollection<TDestination>(this IMapper mapper, IEnumerable<object> source) =>
            source.Select(item => mapper.Map<TDestination>(item)).ToList();
    }
}
