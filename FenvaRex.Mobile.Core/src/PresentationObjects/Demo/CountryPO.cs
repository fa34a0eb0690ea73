/*
 * Copies a country's code, id and description into read-only fields at construction, so this
 * object keeps showing that snapshot even if the source model's properties later change. The
 * getters only return the stored values.
 */
namespace FenvaRex.Mobile.Core.PresentationObjects.Demo
{
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Models.Interfaces;
    using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

    public class CountryPO : POBase
    {
        private readonly string code;
        private readonly int id;
        private readonly string description;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CountryPO(ICountry country)
        {
            code = country.Code;
            id = country.Id;
            description = country.Description;
        }

        public string Code
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => code;
        }

        public string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => description;
        }

        public int Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => id;
        }
    }
}
