namespace FenvaRex.Shared.ExtensionsMethods
{
    /// <summary>
    /// Keeps the seed of the working account's keys in the device's secure storage.
    /// </summary>
    public static class SodiumCryptoHelper
    {
        private const string WorkingAccountSeedKey = "WorkingAccountSeed";

        public static void DeleteWorkingAccountSeed() => Xamarin.Essentials.SecureStorage.Remove(WorkingAccountSeedKey);
    }
}
