/*
 * Operation on an order: create 0, update 1, cancel 2, close 3.
 */
namespace FenvaRex.Domain.Enums
{
    public enum OrderOperationType
    {
        Create = 0,
        Update = 1,
        Cancel = 2,
		Close = 3
    }
}
