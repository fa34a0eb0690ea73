/*
 * Stop response type that adds nothing to the shared stop/limit response base.
 */
using FenvaRex.Domain.Models.Interfaces.Base;

namespace FenvaRex.Domain.Models.Interfaces
{
    public interface IStopResponse : IStopLimitResponseBase
    {

    }
}
