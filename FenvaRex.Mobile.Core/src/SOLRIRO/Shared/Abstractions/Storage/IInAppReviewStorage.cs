/*
 * Stores the login and positive-action counts as ushort, 0 to 65535, and a nullable time for when
 * the popup was last shown.
 */
using System;

namespace SOLRIRO.Shared.Abstractions.Storage
{
    public interface IInAppReviewStorage
    {
        ushort SuccessfulLoginCount { get; set; }
        ushort PositiveActionCount { get; set; }

        DateTime? LastPopupShownAt { get; set; }
    }
}
