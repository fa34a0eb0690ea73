namespace FenvaRex.Domain.Models.Interfaces
{
    /// <summary>
    /// A value read from the server; Data is null when there is none.
    /// </summary>
    public interface IDataResult<out T>
    {
        T Data { get; }
    }

    public class DataResult<T> : IDataResult<T>
    {
        public DataResult(T data) => Data = data;

        public T Data { get; }
    }
}
