namespace FenvaRex.Domain.Inputs.Interfaces
{
    public interface IFilterProperty
    {
        bool Visible { get; }
        bool IsUsed { get; set; }
        bool Available { get; }
    }
}
