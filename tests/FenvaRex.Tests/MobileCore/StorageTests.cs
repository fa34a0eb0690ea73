/*
 * Stores a decimal dictionary under a fresh key, then checks that a second Storage instance reads
 * it back and that an absent key yields the given default.
 */
using SOLRIRO.Shared.Infrastructure.Storage;

namespace FenvaRex.Tests.MobileCore;

public class StorageTests
{
    [Fact]
    public void StoredValueIsReadBack()
    {
        // The random suffix keeps values left by earlier runs from matching.
        var key = "test_" + Guid.NewGuid();
        var storage = new Storage();

        storage.AddOrUpdateValue(key, new Dictionary<string, decimal> { ["EURUSD"] = 1.0842m });

        Assert.True(storage.ContainsKey(key));
        Assert.Equal(1.0842m, new Storage().GetValueOrDefault<Dictionary<string, decimal>>(key)["EURUSD"]);
        Assert.Equal(7, storage.GetValueOrDefault("missing_" + key, 7));
    }
}
