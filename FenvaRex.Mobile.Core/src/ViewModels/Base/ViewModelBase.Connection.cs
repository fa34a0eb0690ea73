using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.ViewModels.Base
{
    public abstract partial class ViewModelBase
    {
        private bool _isConnected = true;

        /// <summary>
        /// The screen opens connected; a change tells it the connection came back or dropped.
        /// </summary>
        public bool IsConnected
        {
            get => _isConnected;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_isConnected == value)
                {
                    return;
                }

                _isConnected = value;
                if (value)
                {
                    OnConnectionRestored();
                }
                else
                {
                    OnConnectionLost();
                }
            }
        }

        /// <summary>
        /// The bound views read every property again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateViewModel(bool shouldUpdateViewModel)
        {
            if (shouldUpdateViewModel)
            {
                RaiseAllPropertiesChanged();
            }
        }
    }
}
