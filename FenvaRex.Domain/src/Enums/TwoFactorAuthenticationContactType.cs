namespace FenvaRex.Domain.Enums
{
	/// <summary>
	/// ContactType patched frop PAMS, not exist in FenvaRex.Domain.
	/// <para>0 do not use (for onvenience default value, if there is no error in consuming part - ContactType will never bec this value)</para>
	/// <para>1 use ContactType property to determine whick of the contact is used</para>
	/// </summary>
	public enum TwoFactorAuthenticationContactType
	{
		/// <summary>
		/// No member is 0, so an unset value is neither Email nor Phone.
		/// </summary>
		Email = 1,
		Phone = 2
	}
}
