/*
 * Sets up a gallery of sample CiButton styles as the nib or storyboard assigns each [Outlet]. Most
 * setters follow one recipe: store the button in its backing field, attach Action and
 * DismissAction callbacks that only write a debug line, and pick background and foreground colours
 * from BaseThemer.Colors by ColorKey. They may also set FontSizeKey to SmallButton, and they
 * finish by calling Theme with an IThemer resolved from IoC.Container. A few outlets get colours
 * without callbacks, and several only store the reference, leaving those buttons as the nib and
 * CiButton make them. Bind stays empty, so no view-model state drives any button here.
 */
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.iOS.Helpers;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using Foundation;
using FenvaRex.Mobile.iOS.UILibrary;
using DryIoc;
using MvvmCross.Binding.BindingContext;
using System;

namespace FenvaRex.Mobile.iOS.ViewControllers.UILibrary
{
    [Register("UILibraryButtonsViewController")]
    public class UILibraryButtonsViewController : ViewControllerBase<UILibraryButtonsViewModel>
    {
        /// <summary>
        /// There is one backing field per outlet, each holding the button the loader last assigned,
        /// including null, since the outlet properties are set-only.
        /// </summary>
        private CiButton _buttonWithLongText;
        private CiButton _buy;
        private CiButton _cancel;
        private CiButton _circleButtonDown;
        private CiButton _circleButtonUp;
        private CiButton _confirm;
        private CiButton _disabledBuyButton;
        private CiButton _disabledPrimaryCallToActionButton;
        private CiButton _disabledSecondaryCallToActionButton;
        private CiButton _disabledSellButton;
        private CiButton _disabledSmallBuyButton;
        private CiButton _disabledSmallPrimaryButton;
        private CiButton _disabledSmallSecondaryButton;
        private CiButton _disabledSmallSellButton;
        private CiButton _disabledTertiaryButton;
        private CiButton _enabledBuyButton;
        private CiButton _enabledPrimaryCallToActionButton;
        private CiButton _enabledSecondaryCallToActionButton;
        private CiButton _enabledSellButton;
        private CiButton _extendedFAB;
        private CiButton _fab;
        private CiButton _inboxButton;
        private CiButton _inboxWithBadgeButton;
        private CiButton _sell;
        private CiButton _smallBuyButton;
        private CiButton _smallPrimaryButton;
        private CiButton _smallSecondaryButton;
        private CiButton _smallSellButton;
        private CiButton _smallTextButton;
        private CiButton _snackbarButton;
        private CiButton _supportButton;
        private CiButton _tertiaryButton;
        private CiButton _textButton;

		/// <summary>
		/// Switches on the base class's ShouldBindBackground behaviour, as the banners, dialogs and
		/// icons screens in this folder also do.
		/// </summary>
		protected override bool ShouldBindBackground { get; } = true;

		/// <summary>
		/// Left empty because every button is configured in its outlet setter rather than through
		/// view-model bindings.
		/// </summary>
		protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, UILibraryButtonsViewModel> set)
		{
		}

        [Outlet]
        private CiButton ButtonWithLongText
        {
            // Runs when the loader assigns the outlet. The null check means a cleared outlet only
            // resets the field and never touches a missing button.
            set
            {
                _buttonWithLongText = value;
                if (value != null)
                {
                    // Both callbacks just write a line tagged with the outlet name, so debug
                    // output shows which sample fired and whether the main or the dismiss path
                    // ran.
                    value.Action = () => { System.Diagnostics.Debug.WriteLine("ButtonWithLongText: Action!"); };
                    value.DismissAction = () => { System.Diagnostics.Debug.WriteLine("ButtonWithLongText: DismissAction!"); };
                    // Only the background is chosen here, and this setter leaves the foreground
                    // colour unchanged.
                    value.BackgroundColler = BaseThemer.Colors[ColorKey.ButtonPrimary];
                    // Theme is called last so the colour and font keys set above are already on
                    // the button when the themer receives it. IThemer is resolved from the
                    // container again in every setter, and the container's registration decides
                    // whether that is one shared instance.
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton DisabledPrimaryCallToActionButton
        {
            set
            {
                _disabledPrimaryCallToActionButton = value;
                if (value != null)
                {
                    // The disabled samples still get logging callbacks; their disabled look comes
                    // only from the colour keys chosen below.
                    value.Action = () => { System.Diagnostics.Debug.WriteLine("DisabledPrimaryCallToActionButton: Action!"); };
                    value.DismissAction = () => { System.Diagnostics.Debug.WriteLine("DisabledPrimaryCallToActionButton: DismissAction!"); };
                    // Disabled variants pair ButtonPrimaryDisabledBackground with
                    // ButtonPrimaryDisabledForeground, and every disabled button in this class
                    // that is configured at all uses this pair.
                    value.BackgroundColler = BaseThemer.Colors[ColorKey.ButtonPrimaryDisabledBackground];
                    value.ForegroundColler = BaseThemer.Colors[ColorKey.ButtonPrimaryDisabledForeground];
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton DisabledSecondaryCallToActionButton
        {
            set
            {
                _disabledSecondaryCallToActionButton = value;
                if (value != null)
                {
                    value.Action = () => { System.Diagnostics.Debug.WriteLine("DisabledSecondaryCallToActionButton: Action!"); };
                    value.DismissAction = () => { System.Diagnostics.Debug.WriteLine("DisabledSecondaryCallToActionButton: DismissAction!"); };
                    value.BackgroundColler = BaseThemer.Colors[ColorKey.ButtonPrimaryDisabledBackground];
                    value.ForegroundColler = BaseThemer.Colors[ColorKey.ButtonPrimaryDisabledForeground];
                    // Besides the disabled colours, this sets the SmallButton font size key, which
                    // DisabledPrimaryCallToActionButton does not.
                    value.FontSizeKey = FontSizeKey.SmallButton;
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton DisabledSmallPrimaryButton
        {
            set
            {
                _disabledSmallPrimaryButton = value;
                if (value != null)
                {
                    value.Action = () => { System.Diagnostics.Debug.WriteLine("DisabledSmallPrimaryButton: Action!"); };
                    value.DismissAction = () => { System.Diagnostics.Debug.WriteLine("DisabledSmallPrimaryButton: DismissAction!"); };
                    // These keys match DisabledSecondaryCallToActionButton and
                    // DisabledSmallSecondaryButton, so the three setters differ only in the field
                    // they write and the tag in their log lines.
                    value.BackgroundColler = BaseThemer.Colors[ColorKey.ButtonPrimaryDisabledBackground];
                    value.ForegroundColler = BaseThemer.Colors[ColorKey.ButtonPrimaryDisabledForeground];
                    value.FontSizeKey = FontSizeKey.SmallButton;
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton DisabledSmallSecondaryButton
        {
            set
            {
                _disabledSmallSecondaryButton = value;
                if (value != null)
                {
                    value.Action = () => { System.Diagnostics.Debug.WriteLine("DisabledSmallSecondaryButton: Action!"); };
                    value.DismissAction = () => { System.Diagnostics.Debug.WriteLine("DisabledSmallSecondaryButton: DismissAction!"); };
                    value.BackgroundColler = BaseThemer.Colors[ColorKey.ButtonPrimaryDisabledBackground];
                    value.ForegroundColler = BaseThemer.Colors[ColorKey.ButtonPrimaryDisabledForeground];
                    value.FontSizeKey = FontSizeKey.SmallButton;
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton EnabledPrimaryCallToActionButton
        {
            set
            {
                _enabledPrimaryCallToActionButton = value;
                if (value != null)
                {
                    value.Action = () => { System.Diagnostics.Debug.WriteLine("EnabledPrimaryCallToActionButton: Action!"); };
                    value.DismissAction = () => { System.Diagnostics.Debug.WriteLine("EnabledPrimaryCallToActionButton: DismissAction!"); };
                    // The enabled primary style pairs ButtonPrimary with ButtonPrimaryForeground.
                    // EnabledBuyButton, Confirm, SnackbarButton and the small buy and sell buttons
                    // use the same pair.
                    value.BackgroundColler = BaseThemer.Colors[ColorKey.ButtonPrimary];
                    value.ForegroundColler = BaseThemer.Colors[ColorKey.ButtonPrimaryForeground];
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton EnabledSecondaryCallToActionButton
        {
            set
            {
                _enabledSecondaryCallToActionButton = value;
                if (value != null)
                {
                    value.Action = () => { System.Diagnostics.Debug.WriteLine("EnabledSecondaryCallToActionButton: Action!"); };
                    value.DismissAction = () => { System.Diagnostics.Debug.WriteLine("EnabledSecondaryCallToActionButton: DismissAction!"); };
                    // The secondary style pairs ButtonSecondary with ButtonSecondaryForeground,
                    // the same keys Cancel uses.
                    value.BackgroundColler = BaseThemer.Colors[ColorKey.ButtonSecondary];
                    value.ForegroundColler = BaseThemer.Colors[ColorKey.ButtonSecondaryForeground];
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton ExtendedFAB
        {
            set
            {
                _extendedFAB = value;
                if (value != null)
                {
                    value.Action = () => { System.Diagnostics.Debug.WriteLine("ExtendedFAB: Action!"); };
                    value.DismissAction = () => { System.Diagnostics.Debug.WriteLine("ExtendedFAB: DismissAction!"); };
                    // As with ButtonWithLongText, only the background key is set and the
                    // foreground is left as it was.
                    value.BackgroundColler = BaseThemer.Colors[ColorKey.ButtonPrimary];
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton FAB
        {
            set
            {
                _fab = value;
                if (value != null)
                {
                    value.Action = () => { System.Diagnostics.Debug.WriteLine("FAB: Action!"); };
                    value.DismissAction = () => { System.Diagnostics.Debug.WriteLine("FAB: DismissAction!"); };
                    value.BackgroundColler = BaseThemer.Colors[ColorKey.ButtonPrimary];
                    // The foreground comes from ButtonForeground rather than
                    // ButtonPrimaryForeground, so its text colour follows a different key from the
                    // other primary buttons.
                    value.ForegroundColler = BaseThemer.Colors[ColorKey.ButtonForeground];
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton InboxButton
        {
            set
            {
                _inboxButton = value;
                // No Action or DismissAction is attached, so this setter only colours and themes
                // the button.
                if (value != null)
                {
                    value.BackgroundColler = BaseThemer.Colors[ColorKey.ButtonPrimary];
                    // ForegroundPrimary is used here, and InboxWithBadgeButton and SupportButton
                    // use the same background and foreground keys.
                    value.ForegroundColler = BaseThemer.Colors[ColorKey.ForegroundPrimary];
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton InboxWithBadgeButton
        {
            set
            {
                _inboxWithBadgeButton = value;
                if (value != null)
                {
                    value.BackgroundColler = BaseThemer.Colors[ColorKey.ButtonPrimary];
                    value.ForegroundColler = BaseThemer.Colors[ColorKey.ForegroundPrimary];
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton SmallTextButton
        {
            set
            {
                _smallTextButton = value;
                if (value != null)
                {
                    // This sample gets the logging callbacks like the other text-style buttons.
                    value.Action = () => { System.Diagnostics.Debug.WriteLine("SmallTextButton: Action!"); };
                    value.DismissAction = () => { System.Diagnostics.Debug.WriteLine("SmallTextButton: DismissAction!"); };
                    // It sets a background and the small font size, but no foreground colour.
                    value.BackgroundColler = BaseThemer.Colors[ColorKey.ButtonPrimary];
                    value.FontSizeKey = FontSizeKey.SmallButton;
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton SnackbarButton
        {
            set
            {
                _snackbarButton = value;
                if (value != null)
                {
                    value.Action = () => { System.Diagnostics.Debug.WriteLine("SnackbarButton: Action!"); };
                    value.DismissAction = () => { System.Diagnostics.Debug.WriteLine("SnackbarButton: DismissAction!"); };
                    // The snackbar sample combines the enabled primary colour pair with the
                    // SmallButton font size.
                    value.BackgroundColler = BaseThemer.Colors[ColorKey.ButtonPrimary];
                    value.ForegroundColler = BaseThemer.Colors[ColorKey.ButtonPrimaryForeground];
                    value.FontSizeKey = FontSizeKey.SmallButton;
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton SupportButton
        {
            set
            {
                _supportButton = value;
                if (value != null)
                {
                    value.BackgroundColler = BaseThemer.Colors[ColorKey.ButtonPrimary];
                    value.ForegroundColler = BaseThemer.Colors[ColorKey.ForegroundPrimary];
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton CircleButtonUp
        {
            set
            {
                _circleButtonUp = value;
                if (value != null)
                {
                    // The up circle uses the ButtonPrimaryDisabled key, which is not the
                    // ButtonPrimaryDisabledBackground key the disabled buttons use.
                    // CircleButtonDown uses ButtonPrimary.
                    value.BackgroundColler = BaseThemer.Colors[ColorKey.ButtonPrimaryDisabled];
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton TextButton
        {
            set
            {
                _textButton = value;
                if (value != null)
                {
                    value.Action = () => { System.Diagnostics.Debug.WriteLine("TextButton: Action!"); };
                    value.DismissAction = () => { System.Diagnostics.Debug.WriteLine("TextButton: DismissAction!"); };
                    // A text button sets no background; ButtonPrimary is applied as its foreground
                    // colour instead.
                    value.ForegroundColler = BaseThemer.Colors[ColorKey.ButtonPrimary];
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton CircleButtonDown
        {
            set
            {
                _circleButtonDown = value;
                if (value != null)
                {
                    // Like CircleButtonUp, there are no callbacks, only a background key and the
                    // Theme call.
                    value.BackgroundColler = BaseThemer.Colors[ColorKey.ButtonPrimary];
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton TertiaryButton
        {
            set
            {
                _tertiaryButton = value;
                if (value != null)
                {
                    value.Action = () => { System.Diagnostics.Debug.WriteLine("TertiaryButton: Action!"); };
                    value.DismissAction = () => { System.Diagnostics.Debug.WriteLine("TertiaryButton: DismissAction!"); };
                    // The tertiary style has its own background and foreground keys and also takes
                    // the small font size.
                    value.BackgroundColler = BaseThemer.Colors[ColorKey.ButtonTertiary];
                    value.ForegroundColler = BaseThemer.Colors[ColorKey.ButtonTertiaryForeground];
                    value.FontSizeKey = FontSizeKey.SmallButton;
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton DisabledSellButton
        {
            set
            {
                _disabledSellButton = value;
                if (value != null)
                {
                    value.Action = () => { System.Diagnostics.Debug.WriteLine("DisabledSellButton: Action!"); };
                    value.DismissAction = () => { System.Diagnostics.Debug.WriteLine("DisabledSellButton: DismissAction!"); };
                    // Uses the same disabled pair as the other disabled samples, with no font size
                    // change, so this setter leaves the font at its default size.
                    value.BackgroundColler = BaseThemer.Colors[ColorKey.ButtonPrimaryDisabledBackground];
                    value.ForegroundColler = BaseThemer.Colors[ColorKey.ButtonPrimaryDisabledForeground];
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton EnabledBuyButton
        {
            set
            {
                _enabledBuyButton = value;
                if (value != null)
                {
                    value.Action = () => { System.Diagnostics.Debug.WriteLine("EnabledBuyButton: Action!"); };
                    value.DismissAction = () => { System.Diagnostics.Debug.WriteLine("EnabledBuyButton: DismissAction!"); };
                    // The same enabled primary pair as EnabledPrimaryCallToActionButton, at the
                    // default font size.
                    value.BackgroundColler = BaseThemer.Colors[ColorKey.ButtonPrimary];
                    value.ForegroundColler = BaseThemer.Colors[ColorKey.ButtonPrimaryForeground];
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton DisabledBuyButton
        {
            set
            {
                _disabledBuyButton = value;
                if (value != null)
                {
                    value.Action = () => { System.Diagnostics.Debug.WriteLine("DisabledBuyButton: Action!"); };
                    value.DismissAction = () => { System.Diagnostics.Debug.WriteLine("DisabledBuyButton: DismissAction!"); };
                    value.BackgroundColler = BaseThemer.Colors[ColorKey.ButtonPrimaryDisabledBackground];
                    value.ForegroundColler = BaseThemer.Colors[ColorKey.ButtonPrimaryDisabledForeground];
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton SmallSellButton
        {
            set
            {
                _smallSellButton = value;
                if (value != null)
                {
                    value.Action = () => { System.Diagnostics.Debug.WriteLine("SmallSellButton: Action!"); };
                    value.DismissAction = () => { System.Diagnostics.Debug.WriteLine("SmallSellButton: DismissAction!"); };
                    // This setter gives SmallSellButton exactly the same keys as SmallBuyButton
                    // below: the primary pair plus the small font size.
                    value.BackgroundColler = BaseThemer.Colors[ColorKey.ButtonPrimary];
                    value.ForegroundColler = BaseThemer.Colors[ColorKey.ButtonPrimaryForeground];
                    value.FontSizeKey = FontSizeKey.SmallButton;
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton SmallBuyButton
        {
            set
            {
                _smallBuyButton = value;
                if (value != null)
                {
                    value.Action = () => { System.Diagnostics.Debug.WriteLine("SmallBuyButton: Action!"); };
                    value.DismissAction = () => { System.Diagnostics.Debug.WriteLine("SmallBuyButton: DismissAction!"); };
                    value.BackgroundColler = BaseThemer.Colors[ColorKey.ButtonPrimary];
                    value.ForegroundColler = BaseThemer.Colors[ColorKey.ButtonPrimaryForeground];
                    value.FontSizeKey = FontSizeKey.SmallButton;
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton SmallPrimaryButton
        {
            set
            {
                // The reference is only stored, with no colours, callbacks or Theme call, so the
                // button's appearance comes entirely from the nib and CiButton itself.
                _smallPrimaryButton = value;
            }
        }

        [Outlet]
        private CiButton SmallSecondaryButton
        {
            set
            {
                // As with SmallPrimaryButton, the reference is stored and nothing is configured.
                _smallSecondaryButton = value;
            }
        }

        [Outlet]
        private CiButton DisabledSmallSellButton
        {
            set
            {
                _disabledSmallSellButton = value;
                if (value != null)
                {
                    value.Action = () => { System.Diagnostics.Debug.WriteLine("DisabledSmallSellButton: Action!"); };
                    value.DismissAction = () => { System.Diagnostics.Debug.WriteLine("DisabledSmallSellButton: DismissAction!"); };
                    // The disabled colours combined with the small font size, matching
                    // DisabledSmallPrimaryButton and DisabledSmallSecondaryButton.
                    value.BackgroundColler = BaseThemer.Colors[ColorKey.ButtonPrimaryDisabledBackground];
                    value.ForegroundColler = BaseThemer.Colors[ColorKey.ButtonPrimaryDisabledForeground];
                    value.FontSizeKey = FontSizeKey.SmallButton;
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton Confirm
        {
            set
            {
                _confirm = value;
                if (value != null)
                {
                    value.Action = () => { System.Diagnostics.Debug.WriteLine("Confirm: Action!"); };
                    value.DismissAction = () => { System.Diagnostics.Debug.WriteLine("Confirm: DismissAction!"); };
                    // Confirm takes the enabled primary pair, while Cancel below takes the
                    // secondary pair.
                    value.BackgroundColler = BaseThemer.Colors[ColorKey.ButtonPrimary];
                    value.ForegroundColler = BaseThemer.Colors[ColorKey.ButtonPrimaryForeground];
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton Cancel
        {
            set
            {
                _cancel = value;
                if (value != null)
                {
                    value.Action = () => { System.Diagnostics.Debug.WriteLine("Cancel: Action!"); };
                    value.DismissAction = () => { System.Diagnostics.Debug.WriteLine("Cancel: DismissAction!"); };
                    value.BackgroundColler = BaseThemer.Colors[ColorKey.ButtonSecondary];
                    value.ForegroundColler = BaseThemer.Colors[ColorKey.ButtonSecondaryForeground];
                    value.Theme(IoC.Container.Resolve<IThemer>());
                }
            }
        }

        [Outlet]
        private CiButton Buy
        {
            set
            {
                // Buy, Sell, DisabledSmallBuyButton, DisabledTertiaryButton and EnabledSellButton
                // are all only stored, with no setup at all.
                _buy = value;
            }
        }

        [Outlet]
        private CiButton Sell
        {
            set
            {
                _sell = value;
            }
        }

        [Outlet]
        private CiButton DisabledSmallBuyButton
        {
            set
            {
                _disabledSmallBuyButton = value;
            }
        }

        [Outlet]
        private CiButton DisabledTertiaryButton
        {
            set
            {
                _disabledTertiaryButton = value;
            }
        }

        [Outlet]
        private CiButton EnabledSellButton
        {
            set
            {
                _enabledSellButton = value;
            }
        }
	}
}
