using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.PresentationObjects.Abstraction
{
    /// <summary>
    /// A titled group of filter rows on the search filter screen.
    /// </summary>
    public class FilterSubCategoryPO : POBase
    {
        public FilterSubCategoryPO(string title, IEnumerable<POBase> children)
        {
            Title = title;
            Children = new List<POBase>(children);
        }

        public string Title { get; }

        public IReadOnlyList<POBase> Children { get; }
    }
}
