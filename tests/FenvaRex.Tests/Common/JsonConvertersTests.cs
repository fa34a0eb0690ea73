/*
 * Checks two Newtonsoft converters on Report: a timestamp object of Seconds and Nanos read as a
 * UTC DateTime, and an enum converter that falls back to the value given in its attribute.
 */
using Newtonsoft.Json;
using SOLRIRO.FenvaRex.Common.JsonConverters;

namespace FenvaRex.Tests.Common;

public class JsonConvertersTests
{
    [JsonConverter(typeof(SafeStringEnumConverter), Side.Unknown)]
    public enum Side { Unknown, Buy, Sell }

    public class Report
    {
        public Side Side { get; set; }

        [JsonConverter(typeof(ApiTimestampToDateTimeConverter))]
        public DateTime Time { get; set; }
    }

    [Fact]
    public void ApiTimestampIsReadAsUtcDateTime()
    {
        var report = JsonConvert.DeserializeObject<Report>("{\"Time\":{\"Seconds\":86400,\"Nanos\":1500}}");
        // 86400 seconds after the epoch is 1970-01-02, and 1500 ns is 15 ticks of 100 ns.
        Assert.Equal(new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc).AddTicks(15), report.Time);
    }

    [Fact]
    public void UnknownEnumStringFallsBackToDefault()
    {
        Assert.Equal(Side.Sell, JsonConvert.DeserializeObject<Report>("{\"Side\":\"Sell\"}").Side);
        // "Expired" is not a member, so the value is Side.Unknown, the one named in the attribute.
        Assert.Equal(Side.Unknown, JsonConvert.DeserializeObject<Report>("{\"Side\":\"Expired\"}").Side);
    }
}
