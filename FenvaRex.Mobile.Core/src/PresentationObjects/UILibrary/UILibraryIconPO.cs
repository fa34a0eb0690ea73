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
        /// Set through object initialisers such as those in UILibraryIconsPO, kept in the fields
        /// and read back for the catalogue entry.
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
