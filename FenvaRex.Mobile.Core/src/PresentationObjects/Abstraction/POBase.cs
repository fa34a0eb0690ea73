/*
 * Base for presentation objects: adds property-change notification, an automation identifier and
 * the localization provider. The provider is read once, at construction, from the static locator.
 * AttachEvents and DetachEvents are empty virtual hooks that derived objects override.
 */
#region

using System;
using MvvmCross.ViewModels;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Localization.Interfaces;

#endregion

namespace FenvaRex.Mobile.Core.PresentationObjects.Abstraction
{
    public abstract class POBase : MvxNotifyPropertyChanged, IPOBase
    {
        #region Fields

        private readonly ILocalizationProvider _localizationProvider;
        private string _automationId;

        #endregion

        #region Constructors

        /// <summary>
        /// Chains to the other constructor with a null automation id.
        /// </summary>
        protected POBase()
            : this(null)
        {
        }

        protected POBase(string automationId)
        {
            this._automationId = automationId;
            // Captured once; a provider set on the locator after this object is built is not
            // picked up.
            this._localizationProvider = LocalizationProviderLocator.LocalizationProvider;
        }
        
        #endregion

        #region Properties

        public ILocalizationProvider LocalizationProvider => this._localizationProvider;

        public string AutomationId
        {
            get { return this._automationId; }
            protected set
            {
                // Compared case-insensitively, so a value differing only in letter case is ignored
                // and raises no notification.
                if (!string.Equals(this._automationId, value, StringComparison.OrdinalIgnoreCase))
                {
                    this._automationId = value;
                    // With no argument, the notification names the calling property, AutomationId.
                    this.RaisePropertyChanged();
                }
            }
        }

        #endregion

        #region Methods

        public virtual void AttachEvents()
        {
        }

        public virtual void DetachEvents()
        {
        }

        #endregion
    }
}
