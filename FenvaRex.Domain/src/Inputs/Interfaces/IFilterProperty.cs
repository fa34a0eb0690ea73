/*
 * Sets a filter's visibility and use; its availability is read-only.
 */
namespace FenvaRex.Domain.Inputs.Interfaces
{
    public interface IFilterProperty
    {
        bool Visible { get; set; }
        bool IsUsed { get; set; }
        bool Available { get; }
    }
}
