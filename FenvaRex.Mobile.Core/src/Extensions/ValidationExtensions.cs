namespace FenvaRex.Mobile.Core.Extensions
{
    /// <summary>
    /// Extension methods over validation results.
    /// </summary>
    public static class ValidationExtensions
    {
        /// <summary>
        /// The first message of the failures of one property, or null when it has none.
        /// </summary>
        public static string GetMessage(this IList<FluentValidation.Results.ValidationFailure> errors, string propertyName) =>
            errors?.FirstOrDefault(error => error.PropertyName == propertyName)?.ErrorMessage;
    }
}
