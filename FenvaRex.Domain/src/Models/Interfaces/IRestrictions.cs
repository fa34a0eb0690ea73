using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Models.Interfaces
{
    /// <summary>
    /// Account-level restriction flags keyed by the client account id.
    /// </summary>
    public interface IRestrictions
    {
		#region Public Properties

        /// <summary>
        /// Gets the client account id.
        /// </summary>
        /// <value>The client account id.</value>
        long ClientAccountId { [MethodImpl(MethodImplOptions.NoInlining)]get; }

			/// <summary>
        /// Gets the accept new business.
        /// </summary>
        /// <value>The accept new business.</value>
        bool AcceptNewBusiness { [MethodImpl(MethodImplOptions.NoInlining)]get; }

		#endregion
    }
}
