using FenvaRex.Mobile.Core.Extensions.EnumExtensions;
using FenvaRex.Mobile.Core.Models;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.Settings.InactivityTimeouts
{
    /// <summary>
    /// Selectable inactivity timeout entry. The timeout passed in is kept in a private field,
    /// which the public InactivityTimeout property reads.
    /// </summary>
    public class InactivityTimeoutPO : POBase, IInactivityTimeoutPO
    {
        #region Private Properties

        private readonly InactivityTimeout _inactivityTimeout;
        private bool _isSelected;

        #endregion Private Properties

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InactivityTimeoutPO(InactivityTimeout inactivityTimeout)
        {
            _inactivityTimeout = inactivityTimeout;
        }

        #endregion Constructors

        #region Public Properties

        public InactivityTimeout InactivityTimeout { [MethodImpl(MethodImplOptions.NoInlining)] get => _inactivityTimeout; }

        /// <summary>
        /// Selection flag. Set notifies bound views only when the value changes.
        /// </summary>
        public bool IsSelected
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _isSelected;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                SetProperty(ref _isSelected, value);
            }
        }

        public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get => _inactivityTimeout.GetTranslation(); }

        #endregion Public Properties
    }

}
