/*
 * Two write-only holders of Auto Layout settings. ViewConstraints keeps references to up to eight
 * NSLayoutConstraint objects for a view's edges, size and centres. ViewLayoutInfo describes how
 * one view should be placed: its parent, neighbouring views, four margins, optional width, minimum
 * width and height, and centring flags. Building a ViewLayoutInfo switches the view to explicit
 * constraints at once. Apart from View, these types only store what they are given.
 */
using FenvaRex.Mobile.iOS.PlatformUtils;
using UIKit;

namespace FenvaRex.Mobile.iOS.Models
{
    /// <summary>
    /// Each property replaces the stored reference, and none of them can be read back through this
    /// type.
    /// </summary>
    public class ViewConstraints
    {
        #region Backing Fields

        private NSLayoutConstraint _left;
        private NSLayoutConstraint _right;
        private NSLayoutConstraint _top;
        private NSLayoutConstraint _bottom;
        private NSLayoutConstraint _width;
        private NSLayoutConstraint _height;
        private NSLayoutConstraint _centerY;
        private NSLayoutConstraint _centerX;

        #endregion

        #region Properties

        public NSLayoutConstraint Left { set => _left = value; }
        public NSLayoutConstraint Right { set => _right = value; }
        public NSLayoutConstraint Top { set => _top = value; }
        public NSLayoutConstraint Bottom { set => _bottom = value; }
        public NSLayoutConstraint Width { set => _width = value; }
        public NSLayoutConstraint Height { set => _height = value; }
        public NSLayoutConstraint CenterY { set => _centerY = value; }
        public NSLayoutConstraint CenterX { set => _centerX = value; }

        #endregion
    }

    public class ViewLayoutInfo
    {
        #region Backing Fields

        private bool _shouldCenterVertically = false;
        private bool _shouldCenterHorizontally = false;
        private UIView _parent = null;
        private readonly UIView _view = null;
        private UIView _leftView = null;
        private UIView _rightView = null;
        private UIView _topView = null;
        private UIView _bottomView = null;

        private int _leftMargin = 0;
        private int _rightMargin = 0;
        private int _topMargin = 0;
        private int _bottomMargin = 0;
        /// <summary>
        /// Width, minimum width and height are nullable, so "not set" is kept apart from an
        /// explicit 0.
        /// </summary>
        private int? _width = null;
        private int? _minWidth = null;
        private int? _height = null;

        #endregion

        #region Constructors

        public ViewLayoutInfo(UIView view)
        {
            _view = view;
            // This stops UIKit from creating constraints out of the autoresizing mask, which would
            // conflict with explicit constraints added for this view.
            View.TranslatesAutoresizingMaskIntoConstraints = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The only readable member. It returns the view passed to the constructor.
        /// </summary>
        public UIView View => _view;

        public bool ShouldCenterVertically { set => _shouldCenterVertically = value; }
        public bool ShouldCenterHorizontally { set => _shouldCenterHorizontally = value; }

        public UIView Parent { set => _parent = value; }

        public UIView LeftView { set => _leftView = value; }
        public UIView RightView { set => _rightView = value; }
        public UIView TopView { set => _topView = value; }
        public UIView BottomView { set => _bottomView = value; }

        public int LeftMargin { set => _leftMargin = value; }
        public int RightMargin { set => _rightMargin = value; }
        public int TopMargin { set => _topMargin = value; }
        public int BottomMargin { set => _bottomMargin = value; }

        public int? Width { set => _width = value; }
        public int? MinWidth { set => _minWidth = value; }

        public int? Height { set => _height = value; }

        #endregion

        public void SetMargins(int margin)
        {
            // For example, SetMargins(8) sets all four margins to 8 and overwrites any margin set
            // earlier. A side setter called afterwards changes only that side.
            _leftMargin = _rightMargin = _topMargin = _bottomMargin = margin;
        }
    }
}
