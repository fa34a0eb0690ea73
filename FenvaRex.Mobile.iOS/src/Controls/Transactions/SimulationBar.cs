/*
 * Margin simulation bar built from a storyboard or nib through its handle constructor. Once
 * AwakeFromNib has connected the outlets, it sets the three caption labels from resource strings.
 * The three value labels are not set here, and both Bind and StyleViews are empty.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.Controls.Transactions
{
    /// <summary>
    /// Created from a storyboard or nib through the handle constructor; the label outlets are read
    /// in AwakeFromNib, once they have been connected.
    /// </summary>
    [Register ("SimulationBar")]
    [DesignTimeVisible (true)]
    public class SimulationBar : MvvmCross.Platforms.Ios.Binding.Views.MvxView
    {
        #region Class Variables
        #endregion

        #region Life Cycle
        public SimulationBar (IntPtr handle) : base (handle)
        {
        }

        public override void AwakeFromNib()
        {
            // The base call runs first so the view finishes its own nib wake-up before Initialize
            // touches the outlets.
            base.AwakeFromNib();
            Initialize();
        }
        #endregion

        #region Methods
        private void Initialize()
        {
            Bind();
            AssignOneTimeValues();
            StyleViews();
        }

        private void Bind()
        {
        }

        /// <summary>
        /// Only captions are set; each value label keeps whatever the nib gave it.
        /// </summary>
        private void AssignOneTimeValues()
        {
            RequiredLabel.Text = Resources.Strings.Transactions.SimulationMargins.RequiredLabel;
            AvailableLabel.Text = Resources.Strings.Transactions.SimulationMargins.AvailableLabel;
            PipLabel.Text = Resources.Strings.Transactions.SimulationMargins.PipLabel;
        }

        private void StyleViews()
        {
        }

        /// <summary>
        /// Sets all six label outlets to null.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            RequiredValue = null;
            RequiredLabel = null;
            AvailableValue = null;
            AvailableLabel = null;
            PipValue = null;
            PipLabel = null;
        }
        #endregion

        #region Designer References
        [Foundation.Outlet]
        private UILibrary.CiLabel AvailableLabel { get; set; }

        [Foundation.Outlet]
        private UILibrary.CiLabel AvailableValue { get; set; }

        [Foundation.Outlet]
        private UILibrary.CiLabel PipLabel { get; set; }

        [Foundation.Outlet]
        private UILibrary.CiLabel PipValue { get; set; }

        [Foundation.Outlet]
        private UILibrary.CiLabel RequiredLabel { get; set; }

        [Foundation.Outlet]
        private UILibrary.CiLabel RequiredValue { get; set; }
        #endregion
    }
}
