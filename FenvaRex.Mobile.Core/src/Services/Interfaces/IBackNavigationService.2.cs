/*
 * Closes by the Type values passed, any number of them as params, or all at once with CloseAll.
 */
using System;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IBackNavigationService
    {
        void Close(params Type[] vmsToClose);

        void CloseAll();
    }
}
