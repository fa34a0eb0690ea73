/*
 * Declares a static extension class for users that has no members.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Adapter.Extensions
{
	public static class UserExtensions
	{
	}
}
