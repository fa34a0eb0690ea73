using System.Text.RegularExpressions;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Extensions
{
    public static class ViewModelNavigationDataExtensions
    {
        #region Private Fields

        private const string ViewModelSuffix = "ViewModel";

        /// <summary>
        /// An absolute address: scheme, host, path, query and fragment.
        /// </summary>
        private static readonly Regex AddressRegex =
            new Regex(@"^[A-Za-z][A-Za-z0-9+.\-]*://(?<host>[^/?#\s]*)(?<path>[^?#\s]*)(\?(?<query>[^#\s]*))?(#(?<fragment>\S*))?$");

        /// <summary>
        /// The start of each word of a Pascal-case name.
        /// </summary>
        private static readonly Regex WordStartRegex = new Regex(@"(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])");

        #endregion

        #region Public Methods

        /// <summary>
        /// Where a view model stands: a browser page by its address (host, path, query and fragment),
        /// any other screen by its name in words as the host ("TradeTicketViewModel" gives
        /// "Trade Ticket"); no view model gives empty values.
        /// </summary>
        public static (string Host, string Path, string Query, string Fragment) GetNavigationDataByRegex(this IMvxViewModel viewModel)
        {
            if (viewModel == null)
            {
                return (string.Empty, string.Empty, string.Empty, string.Empty);
            }

            var match = viewModel is IWebBrowserViewModel browser && browser.Url != null
                ? AddressRegex.Match(browser.Url.Trim())
                : Match.Empty;
            if (match.Success)
            {
                return (match.Groups["host"].Value, match.Groups["path"].Value, match.Groups["query"].Value, match.Groups["fragment"].Value);
            }

            var name = viewModel.GetType().Name;
            var tick = name.IndexOf('`');
            name = tick > 0 ? name.Substring(0, tick) : name;
            name = name.EndsWith(ViewModelSuffix) && name.Length > ViewModelSuffix.Length
                ? name.Substring(0, name.Length - ViewModelSuffix.Length)
                : name;

            return (WordStartRegex.Replace(name, " "), string.Empty, string.Empty, string.Empty);
        }

        #endregion
    }
}
