namespace FenvaRex.Mobile.Core.PresentationObjects.UILibrary
{
    using System.Diagnostics;
    using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

    [DebuggerDisplay("ImagePath: {ImagePath}, ImageName: {ImageName}")]
    public class UILibraryIconPO : POBase
    {
        #region Fields

        private string _imagePath;
        private string _imageName;

        #endregion

        #region Properties

        /// <summary>
        /// Write-only, so values go in only through object initialisers such as those in
        /// UILibraryIconsPO, and are kept in the fields.
        /// </summary>
        public string ImagePath
        {
            get => _imagePath;
            set { _imagePath = value; }
        }

        public string ImageName
        {
            get => _imageName;
            set { _imageName = value; }
        }

        #endregion
    }
}
