/*
 * Read-only view of one message item, giving its id, name, text, two links and an ordering value.
 */
namespace FenvaRex.Domain.Models.Interfaces
{
    public interface IAmlMessage
    {
        int Id { get; }
        string Text { get; }
        string Name { get; }
        string Link { get; }
        int Order { get; }
        string MobileLink { get; }
    }
}
