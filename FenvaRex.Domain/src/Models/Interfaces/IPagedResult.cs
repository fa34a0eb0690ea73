using System.Collections.Generic;

namespace FenvaRex.Domain.Models.Interfaces
{
    /// <summary>
    /// A list the server answers: its items (Dto), their count and each by index.
    /// </summary>
    public interface IPagedResult<T>
    {
        List<T> Dto { get; }

        int Count { get; }

        T this[int index] { get; }
    }

    public class PagedResult<T> : IPagedResult<T>
    {
        public PagedResult(IEnumerable<T> items) => Dto = new List<T>(items);

        public List<T> Dto { get; }

        public int Count => Dto.Count;

        public T this[int index] => Dto[index];
    }
}
