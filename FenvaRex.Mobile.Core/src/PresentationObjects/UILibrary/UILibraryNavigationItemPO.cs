/*
 * Pairs a title with an asynchronous MvvmCross command, both fixed by the constructor, so a
 * binding can read the title and invoke the command.
 */
namespace FenvaRex.Mobile.Core.PresentationObjects.UILibrary
{
    using System.Diagnostics;
    using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
    using MvvmCross.Commands;

    [DebuggerDisplay("Title: {Title} ColourHexValue:{ClickCommand}")]
    public class UILibraryNavigationItemPO : POBase
    {
        #region Fields

        private readonly IMvxAsyncCommand _clickCommand;
        private readonly string _title;

        #endregion

        #region Constructors

        /// <summary>
        /// Neither argument is checked, so a null command or title is stored and returned as is.
        /// </summary>
        public UILibraryNavigationItemPO(IMvxAsyncCommand clickCommand, string title)
        {
            _clickCommand = clickCommand;
            _title = title;
        }

        #endregion

        #region Properties

        public IMvxAsyncCommand ClickCommand => _clickCommand;

        public string Title => _title;

        #endregion
    }
}
