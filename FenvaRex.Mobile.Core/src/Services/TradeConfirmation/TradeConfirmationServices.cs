using System;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using MvvmCross;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// Tells those who follow an instrument's prices (a confirmation showing its trade) that new
    /// prices were received.
    /// </summary>
    public static class IpoPricesReceiveManager
    {
        public static event EventHandler OnPricesChanged;
    }

    /// <summary>
    /// Whether an instrument is dealt through direct market access.
    /// </summary>
    public static class DeliverDmaInstrumentHandler
    {
        public static bool IsDmaInstrument(IMarket market) => market?.IsDMA ?? false;
    }

    /// <summary>
    /// The services the app exports, as the container holds them.
    /// </summary>
    public static class CompositionContainer
    {
        public static T GetExportedValue<T>() where T : class => Mvx.IoCProvider.Resolve<T>();
    }

    /// <summary>
    /// The name of the tariff that excludes an NFA account from hedging.
    /// </summary>
    public static class IsNfaTaryExclusionEnabled
    {
        public const string ExclusionTaryName = "NfaExclusion";
    }

    /// <summary>
    /// What the account's data says of its tariffs.
    /// </summary>
    public interface IDataManagerService
    {
        bool HasExclusionTary(string taryName);
    }

    /// <summary>
    /// The NFA exclusion tariff stands for an NFA user's account (no hedging: one position a market).
    /// </summary>
    public class DataManagerService : IDataManagerService
    {
        private readonly IUserRepository _userRepository;

        public DataManagerService(IUserRepository userRepository)
        {
            _userRepository = userRepository;
        }

        public bool HasExclusionTary(string taryName) =>
            taryName == IsNfaTaryExclusionEnabled.ExclusionTaryName
            && _userRepository.TryGetUser(out var user) && user.Roles?.IsNfaUser == true;
    }
}
