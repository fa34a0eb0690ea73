/*
 * Builds the UI-library colour palette page. The constructor turns each comma-separated entry of
 * the nested ColorsForUILibrary table into a ColourPalettePO and adds it to the bound Items
 * collection. The list is filled once, in table order, and is not rebuilt later.
 */
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.PresentationObjects.UILibrary;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.ViewModels.Base;

namespace FenvaRex.Mobile.Core.ViewModels.UILibrary
{
    [Title("ColourPalette")]
    public class UILibraryColorPaletteViewModel : ViewModelBase
    {
        #region Private variables

        private ICiObservableCollection<IPOBase> _items;

        #endregion

        #region Constructor

        public UILibraryColorPaletteViewModel()
        {
            // The collection must exist before AddColourPaletteItems runs, because that method
            // adds through the Items getter.
            _items = new CiObservableCollection<IPOBase>();
            AddColourPaletteItems();
        }

        #endregion

        #region Public properties

        public ICiObservableCollection<IPOBase> Items
        {
            get => _items;
            // Replacing the collection raises PropertyChanged so bound views switch to the new
            // list. The palette entries are not copied into a replacement.
            set
            {
                _items = value;
                RaisePropertyChanged();
            }
        }

        #endregion

        #region Private Methods

        private void AddColourPaletteItems()
        {
            foreach (var item in ColorsForUILibrary.Colors)
            {
                // Each entry must hold at least three comma-separated fields, which are passed to
                // ColourPalettePO in order. For "TextColor1,textcolor1,#2EA3F9" they are
                // "TextColor1", "textcolor1" and "#2EA3F9". An entry with fewer fields throws
                // IndexOutOfRangeException, and extra fields are ignored.
                var currentItem = item.Split(',');
                Items.Add(new ColourPalettePO(currentItem[0], currentItem[1], currentItem[2]));
            }
        }

        #endregion

        #region Nested Class

        private static class ColorsForUILibrary
        {
            /// <summary>
            /// The property is expression-bodied, so each read builds a new array of the twenty
            /// entries.
            /// </summary>
            public static string[] Colors => new []
            {
                "BackgroundColor1,backgroundcolor1,#f41736",
                "BackgroundColor2,backgroundcolor2,#F41736",
                "BackgroundColor3,backgroundcolor3,#232121",
                "BackgroundColor4,backgroundcolor4,#292727",
                "SelectedColor1,selectedcolor1,#F41736",
                "SelectedColor2,selectedcolor2,#232121",
                "SelectedColor3,selectedcolor3,#F41736",
                "TextColor1,textcolor1,#2EA3F9",
                "TextColor2,textcolor2,#E0DFE0",
                "TextColor3,textcolor3,#Ffffff",
                "SeparatorColor1,separatorcolor1,#232121",
                "SeparatorColor2,separatorcolor2,#2D2B2B",
                "SeparatorColor3,separatorcolor3,#DBDADA",
                "UpColor1,upcolor1,#2FC76F",
                "DownColor1,downcolor1,#F41736",
                "ActivityColor1,activitycolor1,#ef6714",
                "BorderColor1,bordercolor1,#EF6714",
                "ProgressColor1,progresscolor1,#2FC76F",
                "ProgressColor2,progresscolor2,#F41836",
                "ProgressColor3,progresscolor3,#F58220"
            };
        }

        #endregion
    }

}
