namespace SOLRIRO.Shared.Abstractions.Storage
{
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;

    ///<summary>
    /// IUserGuidStorage
    ///</summary>
    public interface IUserGuidStorage
    {
        #region Methods

        /// <summary>
        ///     Get User Guid.
        /// </summary>
        /// <returns>
        ///     The <see cref="Task" />
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<string> GetUserGuid();
        #endregion
    }
}
