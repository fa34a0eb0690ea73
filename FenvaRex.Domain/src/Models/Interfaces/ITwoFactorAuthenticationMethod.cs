/*
 * One two-factor authentication contact, identified by id, typed by contact category, and carrying
 * its value as text.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Models.Interfaces
{
    public interface ITwoFactorAuthenticationMethod
    {
        int ContactId { get; }
        TwoFactorAuthenticationContactType ContactCategoryId { get; }
        string Value { get; }
    }
}
