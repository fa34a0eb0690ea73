/*
 * Shows two multi-line labels stacked vertically, filled with address and contact texts from the
 * localisation tables, with the stack pinned to all four edges of the view. Views built in code
 * run Initialize from the parameterless constructor, and nib-loaded views run it from
 * AwakeFromNib.
 */
using System;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;
using FenvaRex.Mobile.iOS.UILibrary;
using Foundation;
using static FenvaRex.Mobile.Localisation.V2.Translations;
using UIKit;


namespace FenvaRex.Mobile.iOS.Controls
{
    [Register("ZeroHashContactsView")]
    public class ZeroHashContactsView : UIView
    {
        private CiLabel _zeroHashAddress;
        private CiLabel _emailPhoneSiteLabel;

        private IZeroHashContactsViewModel _dataContext;
        
        public ZeroHashContactsView()
        {
            Initialize();
        }
        
        /// <summary>
        /// Native-handle constructor builds nothing; for nib-loaded views the setup happens in
        /// AwakeFromNib.
        /// </summary>
        protected internal ZeroHashContactsView(IntPtr handle) : base(handle)
        {
            //Required by Xamarin
        }

        public IZeroHashContactsViewModel DataContext
        {
            // Null view models are rejected with an exception.
            set => _dataContext = value ?? throw new ArgumentNullException(nameof(value));
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            Initialize();
        }

        void SetTexts()
        {
            _zeroHashAddress.Text = CIAddresses2.UnitedState_zeroHashAddress_ios;
            _emailPhoneSiteLabel.Text = CIAddresses2.UnitedState_contactUsInfo_cii;
        }
        
        void SetColors()
        {

        }

        void Initialize()
        {
            // Lines set to 0 lets each label wrap onto as many lines as its text needs.
            _zeroHashAddress = new CiLabel { Lines = 0 };
            _emailPhoneSiteLabel = new CiLabel { Lines = 0 };
            // Autoresizing translation is off so that the anchors below alone size the stack.
            var stack = new UIStackView(new UIView[] { _zeroHashAddress, _emailPhoneSiteLabel }) { Axis = UILayoutConstraintAxis.Vertical, TranslatesAutoresizingMaskIntoConstraints = false };
            AddSubview(stack);
            NSLayoutConstraint.ActivateConstraints(new[]
            {
                stack.TopAnchor.ConstraintEqualTo(TopAnchor),
                stack.LeadingAnchor.ConstraintEqualTo(LeadingAnchor),
                stack.BottomAnchor.ConstraintEqualTo(BottomAnchor),
                stack.TrailingAnchor.ConstraintEqualTo(TrailingAnchor),
            });
            // Texts are set only after both labels exist.
            SetTexts();
        }
    }
}
