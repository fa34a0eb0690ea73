/*
 * Pattern spotting expiry dates in market names: day plus month with an optional year, week number
 * plus month, or month plus year.
 */
namespace FenvaRex.Domain.Constants;

public static class RegexConstants
{
    public const string MarketNameContainsExpiryDate =
        @"\b(\d{1,2} (Jan|Feb|Mar|Apr|May|Jun|Jul|Aug|Sep|Oct|Nov|Dec)( \d{2,4})?|Week\d{1,2} (Jan|Feb|Mar|Apr|May|Jun|Jul|Aug|Sep|Oct|Nov|Dec)|\b(Jan|Feb|Mar|Apr|May|Jun|Jul|Aug|Sep|Oct|Nov|Dec) \d{2,4})\b";
}
