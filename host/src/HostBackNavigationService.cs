using System;
using System.Linq;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Host
{
    /// <summary>
    /// The console's back navigation: closes screens from the top of the console view, as its "back" does.
    /// </summary>
    public class HostBackNavigationService : IBackNavigationService
    {
        private readonly ConsoleView _view;

        public HostBackNavigationService(ConsoleView view)
        {
            _view = view;
        }

        /// <summary>
        /// Closes the screen on top while it is one of the given view model types.
        /// </summary>
        public void Close(params Type[] vmsToClose)
        {
            while (_view.Current is { } top && vmsToClose.Any(type => type.IsInstanceOfType(top)))
                _view.Close(top).Wait();
        }

        public void CloseAll()
        {
            while (_view.Current is { } top)
                _view.Close(top).Wait();
        }
    }
}
