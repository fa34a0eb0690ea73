/*
 * Mutable description of one contact that can receive a second authentication factor, made up of a
 * contact id, its category and the contact value. Each property reads and writes its own field
 * with no validation, and ContactCategoryId holds an enum value rather than a number.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Models
{
    public class TwoFactorAuthenticationMethod : ITwoFactorAuthenticationMethod
    {
        private int _contactId;
        private TwoFactorAuthenticationContactType _contactCategoryId;
        private string _value;

        public int ContactId
        {
            get => this._contactId;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._contactId = value;
        }

        public TwoFactorAuthenticationContactType ContactCategoryId
        {
            get => this._contactCategoryId;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._contactCategoryId = value;
        }

        public string Value
        {
            get => this._value;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => this._value = value;
        }
    }
}
