/*
 * Abstract base for the margin-details cards, holding the setup order that subclasses fill in
 * through virtual hooks. Initialize runs ApplyStyle, SetColors, SetTexts and
 * SetAccessibilityIdentifiers, then creates a binding set, passes it to Bind and applies it.
 */
using System;
using System.Drawing;
using FenvaRex.Mobile.Core.ViewModels.ClientFinancialOverview.Interfaces;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.Extensions;
using FenvaRex.Mobile.Shared.Infrastructure;
using CoreGraphics;
using MvvmCross.Binding.BindingContext;
using UIKit;
using FenvaRex.Mobile.Core.AbstractionsStubs;

namespace FenvaRex.Mobile.iOS.Views.ClientFinancialOverview
{
	public abstract class ClientFinancialMarginDetails : CiViewBase
	{
		private const int IsoLabelWidth = 36;
		private const int IsoLabelHeight = 20;
		private const int IsoLabelBorderWidth = 1;

		private CiLabel _isoValue;

		/// <summary>
		/// Write-only: the assigned view model becomes the data context that the bindings from
		/// Initialize read.
		/// </summary>
		public IClientFinancialOverviewViewModel Context
		{
			set => BindingContext.DataContext = value;
		}

		protected ClientFinancialMarginDetails(RectangleF bounds) : base(bounds)
		{
		}

		protected ClientFinancialMarginDetails(IntPtr handle) : base(handle)
		{
		}

		protected ClientFinancialMarginDetails(CGRect frame) : base(frame)
		{
		}

		protected ClientFinancialMarginDetails() 
		{
		}

		/// <summary>
		/// Subclasses that override this must not call it from the ApplyStyle that Initialize
		/// invokes, or Initialize would recurse.
		/// </summary>
		public override void ApplyStyle(bool animate = false) => Initialize();

		public override void SetColors()
		{
		}

		protected virtual void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, IClientFinancialOverviewViewModel> set)
		{
		}

		protected virtual void SetTexts() => AddCfoIsoLabel();

		protected void Initialize()
		{
			ApplyStyle();
			SetColors();

			SetTexts();
			SetAccessibilityIdentifiers();

			var set = this.CreateBindingSet<IMvxBindingContextOwner, IClientFinancialOverviewViewModel>();
			Bind(set);

			// Applied only after Bind has added every binding.
			set.Apply();
		}

		protected virtual void SetAccessibilityIdentifiers()
		{
		}

		private void AddCfoIsoLabel()
		{
		}
	}
}
