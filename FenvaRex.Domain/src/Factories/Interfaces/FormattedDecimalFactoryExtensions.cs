namespace FenvaRex.Domain.Factories.Interfaces
{
    public static class FormattedDecimalFactoryExtensions
    {
        /// <summary>
        /// The value of a quantity the user has entered; nothing entered reads as zero.
        /// </summary>
        public static decimal FromUserInput(this IFormattedDecimalFactory formattedDecimalFactory, decimal? userInput) =>
            formattedDecimalFactory.Create(userInput ?? 0, null).Value;
    }
}
