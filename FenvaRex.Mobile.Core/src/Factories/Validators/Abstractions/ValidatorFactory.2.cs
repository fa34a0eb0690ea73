using System;
using SOLRIRO.FenvaRex.Common.Exceptions;
using FenvaRex.Mobile.Core.Localization.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Validators.Abstractions;

/// <summary>
/// Represents validation factory.
/// </summary>
/// <remarks>
/// Initializes a new instance of the <see cref="ValidatorFactory"/>class.
/// </remarks>
/// <param name="localizationProvider">Provides string resources.</param>
/// <exception cref="ArgumentNullException">When some of the dependencies are not provided.</exception>
public abstract class ValidatorFactory(ILocalizationProvider localizationProvider)
{
    /// <summary>
    /// Provides string resources.
    /// </summary>
    protected readonly ILocalizationProvider LocalizationProvider =
        localizationProvider ??
        throw CiException<ArgumentNullException>.WithParameterName(nameof(localizationProvider));

    /// <summary>
    /// The key of an expiry type's error message.
    /// </summary>
    protected const string ExpirationType = nameof(ExpirationType);
}
