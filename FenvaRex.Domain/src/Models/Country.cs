/*
 * Holds one country as a code, a description and an integer id, all fixed when the object is built
 * and visible only inside this assembly.
 */
namespace FenvaRex.Domain.Models
{
    using FenvaRex.Domain.Models.Interfaces;

    internal class Country : ICountry
    {
        private readonly string code;
        private readonly string description;
        private readonly int id;

        public Country(string code, string description, int id)
        {
            this.code = code;
            this.description = description;
            this.id = id;
        }

        public string Code => code;

        public string Description => description;

        public int Id => id;
    }
}
