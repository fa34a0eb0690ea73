namespace FenvaRex.Domain.Factories
{
    #region

    using System.Runtime.CompilerServices;

    using FenvaRex.Domain.Factories.Interfaces;

    #endregion

    /// <summary>
    ///     Factory for creating an IClosePositionRequest object
    /// </summary>
    public class ClosePositionRequestFactory : IClosePositionRequestFactory
    {
        #region Constructors

        /// <summary>
        /// Takes no dependencies, so it can be created without any services being registered first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClosePositionRequestFactory()
        {
        }

        #endregion Constructors
    }
}
