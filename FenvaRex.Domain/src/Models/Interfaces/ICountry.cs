/*
 * Read-only country entry holding a numeric Id, a Code and Description text.
 */
namespace FenvaRex.Domain.Models.Interfaces
{
    public interface ICountry
    {
        string Code { get; }
        string Description { get; }
        int Id { get; }
    }
}
