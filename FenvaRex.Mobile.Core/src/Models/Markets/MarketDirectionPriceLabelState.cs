/*
 * Holds whether a market direction price label is active and selected and which segmented control
 * type it uses; each property can only be set.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary;

namespace FenvaRex.Mobile.Core.Models.Markets
{
    public class MarketDirectionPriceLabelState
    {
        private bool _isActive;
        private bool _isSelected;
        private MarketDirectionSegmentedControlType _segmentedControlType;

        public bool IsActive
        {
            set => _isActive = value;
        }

        public bool IsSelected
        {
            set => _isSelected = value;
        }

        public MarketDirectionSegmentedControlType SegmentedControlType
        {
            set => _segmentedControlType = value;
        }
    }
}
