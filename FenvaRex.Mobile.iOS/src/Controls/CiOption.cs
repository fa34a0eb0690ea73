/*
 * Row view loaded from the CiOption nib that shows an option's title and description beside a
 * CiSwitch, all bound to a ViewModels.Option. The bounds constructor loads the nib and binds; the
 * handle constructor does neither. IsOn drives the switch, the text colours of both labels and the
 * container background, each through a converter given two schemes, so toggling re-colours the
 * whole row. OptionTextSize and DescriptionTextSize are set-only and keep each label's font,
 * changing only its size.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Enums.UILibrary.Fonts;
using FenvaRex.Mobile.Core.Schemes.Extensions.Switches.SwitchColorSchemeExtensions;
using FenvaRex.Mobile.Core.Schemes.Selectors.Components;
using FenvaRex.Mobile.Core.Schemes.Selectors.Fonts;
using FenvaRex.Mobile.Core.Schemes.Selectors.Switches;
using FenvaRex.Mobile.Core.Schemes.Variants.Components.Periphery;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.UILibrary;
using Foundation;
using MvvmCross.Binding.BindingContext;
using UIKit;

namespace FenvaRex.Mobile.iOS.Controls
{
    [Register("CiOption")]
    public class CiOption : MvvmCross.Platforms.Ios.Binding.Views.MvxView, INotifyPropertyChanged
    {
        public static readonly UINib Nib;
        public static readonly NSString Key = new NSString(nameof(CiOption));

        /// <summary>
        /// Outlets are wired when XibLoad instantiates the nib with this view as owner; they are
        /// null before that.
        /// </summary>
        [Outlet]
        private UIView Container { get; set; }
        [Outlet]
        private CiLabel OptionValue { get; set; }
        [Outlet]
        private CiLabel DescriptionValue { get; set; }
        [Outlet]
        private CiSwitch Switch { get; set; }
        
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Null handlers are rejected with an exception instead of being added.
            add => _propertyChanged += value ?? throw new ArgumentNullException(nameof(value));
            remove => _propertyChanged -= value;
        }

        public CiOption(System.Drawing.RectangleF bounds) : base(bounds)
        {
            Initialize();
        }
        
        /// <summary>
        /// Native-handle constructor; no nib load or binding happens here.
        /// </summary>
        public CiOption(IntPtr handle) : base(handle)
        {
        }

        public CiLabel OptionLabel => OptionValue;
        public CiLabel DescriptionLabel => DescriptionValue;
        public CiSwitch SwitchView => Switch;

        public nfloat OptionTextSize
        {
            set
            {
                // Keeps the current font face and replaces only its point size; the outlet must
                // already be loaded.
                OptionValue.Font = OptionValue.Font.WithSize(value);
            }
        }
        
        public nfloat DescriptionTextSize
        {
            set
            {
                DescriptionValue.Font = DescriptionValue.Font.WithSize(value);
            }
        }
        
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copies the delegate first so an unsubscribe between the check and the call cannot
            // leave a null handler.
            var handler = _propertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void Initialize()
        {
            XibLoad();
        }

        private void XibLoad()
        {
            // Instantiating with this as owner connects the outlets; the first top-level object is
            // the root view.
            var view = UINib.FromName("CiOption", NSBundle.MainBundle).Instantiate(this, null)[0] as UIView;
            AddSubview(view);
            // The root view fills the control and resizes with it through flexible width and
            // height.
            view.Frame = Bounds;
            view.AutoresizingMask = UIViewAutoresizing.FlexibleDimensions;
            // Runs after the nib load because the bindings target the outlets.
            Bind();
        }

        private void Bind()
        {
            var set = this.CreateBindingSet<CiOption, ViewModels.Option>();
            // Without For, each binding goes to the control's default target property.
            set.Bind(OptionValue).To(vm => vm.Title);
            set.Bind(DescriptionValue).To(vm => vm.Description);
            set.Bind(Switch).To(vm => vm.IsOn);

            // Copies the view model's Tag onto the title label.
            set.Bind(OptionValue).For(b => b.Tag).To(vm => vm.Tag);
            // The converter picks one of the two colour schemes from IsOn; the description label
            // uses the same pair.
            set.Bind(OptionValue).For(v => v.TextColor).To(vm => vm.IsOn)
                .WithConversion(new  ConvertersLibrary.BoolFontTextColorSelectorConverter(),
                    CiFontColorSchemeSelector.NewWithSameSchemes(
                        CiFontColorScheme.New(CiColors.heading_text_100),
                        CiFontColorScheme.New(CiColors.heading_text_disabled)));
            
            set.Bind(DescriptionValue).For(v => v.TextColor).To(vm => vm.IsOn)
                .WithConversion(new  ConvertersLibrary.BoolFontTextColorSelectorConverter(),
                    CiFontColorSchemeSelector.NewWithSameSchemes(
                        CiFontColorScheme.New(CiColors.heading_text_100),
                        CiFontColorScheme.New(CiColors.heading_text_disabled)));
            
            // The background likewise switches between two container schemes by IsOn.
            set.Bind(Container).For(v => v.BackgroundColor)
                .To(vm => vm.IsOn)
                .WithConversion(new ConvertersLibrary.BoolToColorSelectorConverter(),
                    CiContainerSchemeSelector.NewWithSameSchemes(
                        CiContainerScheme.New(CiColors.container_blue_8),
                        CiContainerScheme.New(CiColors.container_primary)));
            
            set.Apply();
        }

        /// <summary>
        /// Disposes each outlet and clears it, so later access finds null.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            Container?.Dispose();
            Container = null;
            DescriptionValue?.Dispose();
            DescriptionValue = null;
            OptionValue?.Dispose();
            OptionValue = null;
            Switch?.Dispose();
            Switch = null;
        }
    }
}
