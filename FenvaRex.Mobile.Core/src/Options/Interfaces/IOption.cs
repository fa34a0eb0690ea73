using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.Options.Interfaces
{
    /// <summary>
    /// An option of a transaction being confirmed, known by its name (Constants.Options).
    /// </summary>
    public interface IOption
    {
        string Name { get; }
    }

    /// <summary>
    /// An option holding a number: none until it is set.
    /// </summary>
    public interface IValueOption : IOption, IPOBase
    {
        decimal? Value { get; set; }

        AmountUnit Unit { get; set; }
    }

    /// <summary>
    /// The amount the transaction is placed for.
    /// </summary>
    public interface IAmountOption<T> : IValueOption
    {
    }

    /// <summary>
    /// The level an order is placed at.
    /// </summary>
    public interface IOrderPriceOption : IValueOption
    {
    }

    /// <summary>
    /// The most a guaranteed loss limit lets the transaction lose.
    /// </summary>
    public interface ILimitedRiskProtectionOption : IValueOption
    {
    }

    /// <summary>
    /// The order that another order's fill cancels.
    /// </summary>
    public interface IDoneOrderCancelOption : IValueOption
    {
    }

    /// <summary>
    /// The order being confirmed as the screen shows it: the order, its expiry, level and quantity.
    /// </summary>
    public interface IOrderInfo : IPOBase
    {
        FenvaRex.Domain.Models.Interfaces.IOrder Order { get; }

        FenvaRex.Domain.Enums.OrderApplicability ExpirationType { get; set; }

        decimal? Price { get; }

        decimal? Quantity { get; }
    }
}
