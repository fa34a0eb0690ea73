/*
 * Adds the EmailPhoneSiteLines string to the text source holder contract.
 */
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces
{
  public interface IZeroHashContactsViewModel : ITextSourceHolder
  {
    string EmailPhoneSiteLines { get; }
  }
}
