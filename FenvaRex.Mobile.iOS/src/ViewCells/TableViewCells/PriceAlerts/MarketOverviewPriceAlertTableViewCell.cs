/*
 * A swipeable price-alert row for the market overview, whose layout switches between two
 * constraints depending on whether the menu indicator is shown. SetupAndBindMenus attaches a
 * PriceAlertMenu to PriceAlertBackground and makes that view the one swipes grab. It then hands
 * the menu two callbacks that raise or lower the priority of MarketNameToDirectionConstraint when
 * the menu moves up or down. Last, it binds the Active flags of the two constraints to
 * ShowMenuIndicator in opposite senses. The callbacks and the binding both touch the same
 * constraint, so the callbacks keep whatever Active state the binding last set.
 */
using System;
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.PriceAlert;
using FenvaRex.Mobile.iOS.DataSources.TableSources.PriceAlerts;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UTILITY.Animations;
using Foundation;
using MvvmCross.Binding.BindingContext;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.PriceAlerts
{
	[Register("MarketOverviewPriceAlertTableViewCell")]
	public class MarketOverviewPriceAlertTableViewCell : SwipeableViewCell
	{
		public static readonly NSString Key = new NSString("MarketOverviewPriceAlertTableViewCell");
		public static readonly UINib Nib;

		// Keeps the menu callbacks alive; the menu itself only holds weak references to them.
		private Action setMenuUp;
		private Action setMenuDown;

		static MarketOverviewPriceAlertTableViewCell()
		{
			Nib = UINib.FromName("MarketOverviewPriceAlertTableViewCell", NSBundle.MainBundle);
		}

        public override void AwakeFromNib()
        {
			base.AwakeFromNib();
            
			SetLabelsStyles();

			// Turned on after the styling so the cell takes the touches that the swipe menu relies
			// on.
			UserInteractionEnabled = true;
        }
        
        public override void SetupAndBindMenus()
        {
			CIMenu = new DataSources.TableSources.PriceAlerts.PriceAlertMenu
			{
				BoundTableViewCell = this
			};
			
			// The menu's gesture handlers are placed on PriceAlertBackground, the same view set as
			// GrabbableView below.
			CIMenu.SetMenuEventHandlers(PriceAlertBackground);

	        ((IPriceAlertMenu) CIMenu).SetMenuUp =
		        new WeakReference<Action>(setMenuUp = () =>
		        {
			        // UIKit refuses to change an installed constraint's priority between required
			        // and non-required. So the constraint is turned off first, its priority is
			        // changed, and its earlier Active state, which the binding controls, is put
			        // back.
			        var active = MarketNameToDirectionConstraint.Active;
			        MarketNameToDirectionConstraint.Active = false;
			        MarketNameToDirectionConstraint.Priority = UILayoutPriority.Required;
			        MarketNameToDirectionConstraint.Active = active;
		        });

	        ((IPriceAlertMenu) CIMenu).SetMenuDown =
		        new WeakReference<Action>(setMenuDown = () =>
		        {
			        // Same steps as the up callback, but the priority drops to DefaultLow so that
			        // other constraints win. For example, if Active was false it stays false and
			        // only the priority changes.
			        var active = MarketNameToDirectionConstraint.Active;
			        MarketNameToDirectionConstraint.Active = false;
			        MarketNameToDirectionConstraint.Priority = UILayoutPriority.DefaultLow;
			        MarketNameToDirectionConstraint.Active = active;
		        });

			GrabbableView = PriceAlertBackground;

			var set = this.CreateBindingSet<MarketOverviewPriceAlertTableViewCell, IPriceAlertPO>();
            
			// When ShowMenuIndicator is true, this constraint is active and
			// MarketNameToTopConstraint is not. When it is false, the inverse converter swaps
			// them, so once Apply runs exactly one of the two is active.
			set.Bind(MarketNameToDirectionConstraint)
			   .For(v => v.Active)
			   .To(vm => vm.ShowMenuIndicator);
            
			set.Bind(MarketNameToTopConstraint)
			   .For(v => v.Active)
			   .To(vm => vm.ShowMenuIndicator)
			   .WithConversion<GenericInverseBoolConverter, bool>();

			// Bindings only take effect here, after the menu callbacks have been set up.
			set.Apply();
        }
        
        void SetLabelsStyles()
		{
			Criterion.ApplyStyle(FontName.OpenSansRegular, FontSize.Small);
			Direction.ApplyStyle(FontName.OpenSansRegular, FontSize.Smaller);
			Distance.ApplyStyle(FontName.OpenSansRegular, FontSize.Small);
		}

		[Outlet]
		private CiLabel Criterion { get; set; }

		[Outlet]
		private CiLabel Direction { get; set; }

		[Outlet]
		private CiLabel Distance { get; set; }

		[Outlet]
		private NSLayoutConstraint MarketNameToDirectionConstraint { get; set; }

		[Outlet]
		private NSLayoutConstraint MarketNameToTopConstraint { get; set; }

		[Outlet]
		private CiLabel Price { get; set; }

		[Outlet]
		private UIView PriceAlertBackground { get; set; }

		[Outlet]
		private UIView SeparatorView { get; set; }
        
        /// <summary>
        /// Disposes the eight outlets and sets them to null, including both layout constraints. The
        /// menu callbacks read MarketNameToDirectionConstraint, so running them after this would
        /// hit null.
        /// </summary>
        private void ReleaseDesignerOutlets()
		{
			if (Criterion != null)
			{
				Criterion.Dispose();
				Criterion = null;
			}

			if (Direction != null)
			{
				Direction.Dispose();
				Direction = null;
			}

			if (Distance != null)
			{
				Distance.Dispose();
				Distance = null;
			}

			if (MarketNameToDirectionConstraint != null)
			{
				MarketNameToDirectionConstraint.Dispose();
				MarketNameToDirectionConstraint = null;
			}

			if (MarketNameToTopConstraint != null)
			{
				MarketNameToTopConstraint.Dispose();
				MarketNameToTopConstraint = null;
			}

			if (Price != null)
			{
				Price.Dispose();
				Price = null;
			}

			if (PriceAlertBackground != null)
			{
				PriceAlertBackground.Dispose();
				PriceAlertBackground = null;
			}

			if (SeparatorView != null)
			{
				SeparatorView.Dispose();
				SeparatorView = null;
			}
		}
    }
}
