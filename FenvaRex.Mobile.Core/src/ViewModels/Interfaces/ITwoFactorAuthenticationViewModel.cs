#region

using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.NavigationResult;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;

#endregion

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
	/// <summary>
	///     Interface <see cref="ITwoFactorAuthenticationViewModel" />.
	/// </summary>
	public interface ITwoFactorAuthenticationViewModel : IResultViewModelBase<IAuthenticationDetails, RefBool>
	{
		/// <summary>
		///     Gets the authentication details.
		/// </summary>
		/// <value>The authentication details.</value>
		IAuthenticationDetails AuthDetails { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Gets or sets the two factor authentication.
		/// </summary>
		/// <value>The two factor authentication.</value>
		string TwoFaCode { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		/// <summary>
		///     Validates the two factor code command.
		/// </summary>
		/// <value>The validate two factor code command.</value>
		IMvxCommand ValidateTwoFactorCodeCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Gets the close with result command.
		/// </summary>
		IMvxAsyncCommand<bool> CloseWithResultCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }
	}
}
