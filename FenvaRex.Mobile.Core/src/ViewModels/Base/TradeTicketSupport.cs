using System.ComponentModel;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.ViewModels.Base
{
    /// <summary>
    /// A ticket value that others bind to: it tells when its Value changes.
    /// </summary>
    public class ObservableValue<T> : MvxNotifyPropertyChanged
    {
        private T _value;

        public T Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }
    }

    /// <summary>
    /// Binds one view model's property to another's: when the source's value changes, the target
    /// property is raised again.
    /// </summary>
    public static class MvvmBindUtils
    {
        public static void Bind(INotifyPropertyChanged source, string sourceName, MvxNotifyPropertyChanged target, string targetName) =>
            source.PropertyChanged += (_, _) => target.RaisePropertyChanged(targetName);
    }

    /// <summary>
    /// Ids the ticket gives a knockout level when it marks prices.
    /// </summary>
    public static class PriceExclamationMarksSupport
    {
        /// <summary>
        /// No level: the prices are checked without a selected level.
        /// </summary>
        public const int UndefinedId = -1;
    }

    /// <summary>
    /// How the ticket treats a margin the account cannot cover.
    /// </summary>
    public class MarginHandling
    {
        /// <summary>
        /// The prices are not marked when the margin is short.
        /// </summary>
        public bool WithoutPriceExclamationMarks { get; set; }
    }

    /// <summary>
    /// The knockout levels offered on the ticket and the one picked.
    /// </summary>
    public class KnockoutPrices
    {
        public int? SelectedLevelId { get; set; }
    }
}
