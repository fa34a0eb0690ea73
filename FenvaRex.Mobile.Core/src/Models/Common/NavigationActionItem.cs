/*
 * Bindable model of one navigation bar action: its image, title, command, colour and enabled and
 * visible flags. Only ImageName and IsEnabled raise change notifications, and only on real
 * changes. Other properties changed after binding do not notify views.
 */
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Models.Common;

public class NavigationActionItem : NotifyPropertyChanged
{
    /// <summary>
    /// Stays null until ImageName is first set, even though the property type is non-nullable.
    /// </summary>
    private string _imageName = null!;

    public string? AccessibilityId { get; set; }

    public string ImageName
    {
        get => _imageName;
        set
        {
            // The default string comparison is ordinal and case-sensitive.
            if (string.Equals(_imageName, value))
            {
                return;
            }

            _imageName = value;
            OnPropertyChanged();
        }
    }

    public string? Title { get; set; }
    public IMvxCommand Command { get; set; } = null!;
    public string ImageColor { get; set; } = "iconColor";

    private bool _isEnabled = true;

    public bool IsEnabled
    {
        get => _isEnabled;
        set
        {
            if (_isEnabled == value)
            {
                return;
            }

            _isEnabled = value;
            OnPropertyChanged();
        }
    }

    public bool IsVisible { get; set; } = true;
}
