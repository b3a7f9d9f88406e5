/*
 * Holds the display state for one list entry: texts, a background image and colour, three separate
 * image holders, progress values, and a series of indicator images each paired with a ViewStates
 * visibility. Every property is a plain get/set over its own private field, with no validation and
 * no link between fields, so changing one value never updates another. A caller fills the object
 * and a reader copies the values out; nothing here touches views itself.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Media;
using Android.Views.Animations;
using Android.Runtime;

namespace English_Course
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal and only code in the same
    /// assembly can create or read it.
    /// </summary>
    class StoryListClass
    {
        /// <summary>
        /// The six text fields start as null, not empty, until set.
        /// </summary>
        string _title, _txtList1, _txtList2, _txtAge, _txtLevel, _txtScore;
        /// <summary>
        /// Without a setter call this stays 0, as does every int field in the class.
        /// </summary>
        int _backImage;
        /// <summary>
        /// Android.Graphics.Color is a struct, so until BackColor is assigned all four channels are
        /// zero, which is fully transparent black.
        /// </summary>
        Android.Graphics.Color _backColor;
        /// <summary>
        /// Image, Image2 and Image3 are three separate holders for an int, a Bitmap and a Drawable.
        /// Setting one leaves the others as they were, and the two reference holders start as null.
        /// </summary>
        int _image;
        Bitmap _image2;
        Drawable _image3;
        int _imageOnline;
        /// <summary>
        /// Prog and ProgressNumber are separate ints with no link between them, so assigning one
        /// does not change the other.
        /// </summary>
        int _prog;
        /// <summary>
        /// ViewStates.Visible has the value 0, so every visibility field here starts as Visible. A
        /// view that should start hidden needs an explicit Invisible or Gone.
        /// </summary>
        ViewStates _visibilityBar, _visibilityTxt;
        /// <summary>
        /// Each indicator (lock, download, speed, difficulty, success and number) keeps its
        /// visibility and its int as two fields. Hiding one through its visibility leaves its int
        /// untouched, and setting the int does not make it visible.
        /// </summary>
        ViewStates _lockImageVisibility;
        int _lockImage;
        ViewStates _downloadImageVisibility;
        int _downloadImage;
        ViewStates _speedImageVisibility;
        int _speedImage;
        int _progressNumber;
        ViewStates _difficultyImageVisibility;
        int _difficultyImage;
        ViewStates _successImageVisibility;
        int _successImage;
        ViewStates _numImageVisibility;
        int _numImage;
        /// <summary>
        /// Defaults to false until assigned.
        /// </summary>
        bool _isAnimate;
        ViewStates _visibilityNewLayout;
        /// <summary>
        /// Starts as null like the other strings.
        /// </summary>
        string _txtNews;
        ViewStates _visibilityNewItem;

        public string Title
        {
            get
            {
                return _title;
            }

            set
            {
                _title = value;
            }
        }

        public string txtList1
        {
            get
            {
                return _txtList1;
            }

            set
            {
                _txtList1 = value;
            }
        }

        public string txtList2
        {
            get
            {
                return _txtList2;
            }

            set
            {
                _txtList2 = value;
            }
        }

        public string txtAge
        {
            get
            {
                return _txtAge;
            }

            set
            {
                _txtAge = value;
            }
        }

        public string txtLevel
        {
            get
            {
                return _txtLevel;
            }

            set
            {
                _txtLevel = value;
            }
        }

        public string txtScore
        {
            get
            {
                return _txtScore;
            }

            set
            {
                _txtScore = value;
            }
        }

        public int BackImage
        {
            get
            {
                return _backImage;
            }

            set
            {
                _backImage = value;
            }
        }

        public Android.Graphics.Color BackColor
        {
            get
            {
                return _backColor;
            }

            set
            {
                _backColor = value;
            }
        }

        public int Image
        {
            get
            {
                return _image;
            }

            set
            {
                _image = value;
            }
        }

        /// <summary>
        /// Image2 returns the same Bitmap reference that was assigned. The class neither copies nor
        /// disposes of it, so the caller keeps ownership.
        /// </summary>
        public Bitmap Image2
        {
            get
            {
                return _image2;
            }

            set
            {
                _image2 = value;
            }
        }

        /// <summary>
        /// Image3 likewise hands back the stored Drawable reference as is.
        /// </summary>
        public Drawable Image3
        {
            get
            {
                return _image3;
            }

            set
            {
                _image3 = value;
            }
        }

        public int ImageOnline
        {
            get
            {
                return _imageOnline;
            }

            set
            {
                _imageOnline = value;
            }
        }

        public int Prog
        {
            get
            {
                return _prog;
            }

            set
            {
                _prog = value;
            }
        }

        /// <summary>
        /// visibilityBar and visibilityTxt are separate, so a caller that shows one and hides the
        /// other must set both.
        /// </summary>
        public ViewStates visibilityBar
        {
            get
            {
                return _visibilityBar;
            }

            set
            {
                _visibilityBar = value;
            }
        }

        public ViewStates visibilityTxt
        {
            get
            {
                return _visibilityTxt;
            }

            set
            {
                _visibilityTxt = value;
            }
        }

        public ViewStates lockImageVisibility
        {
            get
            {
                return _lockImageVisibility;
            }

            set
            {
                _lockImageVisibility = value;
            }
        }

        public int lockImage
        {
            get
            {
                return _lockImage;
            }

            set
            {
                _lockImage = value;
            }
        }

        public ViewStates DownloadImageVisibility
        {
            get
            {
                return _downloadImageVisibility;
            }

            set
            {
                _downloadImageVisibility = value;
            }
        }

        public int DownloadImage
        {
            get
            {
                return _downloadImage;
            }

            set
            {
                _downloadImage = value;
            }
        }

        public ViewStates SpeedImageVisibility
        {
            get
            {
                return _speedImageVisibility;
            }

            set
            {
                _speedImageVisibility = value;
            }
        }

        public int SpeedImage
        {
            get
            {
                return _speedImage;
            }

            set
            {
                _speedImage = value;
            }
        }

        /// <summary>
        /// Nothing bounds ProgressNumber or Prog, so negative values or values above any maximum
        /// are stored as given.
        /// </summary>
        public int ProgressNumber
        {
            get
            {
                return _progressNumber;
            }

            set
            {
                _progressNumber = value;
            }
        }

        public ViewStates DifficultyImageVisibility
        {
            get
            {
                return _difficultyImageVisibility;
            }

            set
            {
                _difficultyImageVisibility = value;
            }
        }

        public int DifficultyImage
        {
            get
            {
                return _difficultyImage;
            }

            set
            {
                _difficultyImage = value;
            }
        }

        public ViewStates SuccessImageVisibility
        {
            get
            {
                return _successImageVisibility;
            }

            set
            {
                _successImageVisibility = value;
            }
        }

        public int SuccessImage
        {
            get
            {
                return _successImage;
            }

            set
            {
                _successImage = value;
            }
        }

        public ViewStates NumImageVisibility
        {
            get
            {
                return _numImageVisibility;
            }

            set
            {
                _numImageVisibility = value;
            }
        }

        public int NumImage
        {
            get
            {
                return _numImage;
            }

            set
            {
                _numImage = value;
            }
        }

        public bool IsAnimate
        {
            get
            {
                return _isAnimate;
            }

            set
            {
                _isAnimate = value;
            }
        }

        /// <summary>
        /// visibilityNewLayout and visibilityNewItem are independent of txtNews. Setting the text
        /// does not change either visibility, and both start as Visible.
        /// </summary>
        public ViewStates visibilityNewLayout
        {
            get
            {
                return _visibilityNewLayout;
            }

            set
            {
                _visibilityNewLayout = value;
            }
        }

        public string txtNews
        {
            get
            {
                return _txtNews;
            }

            set
            {
                _txtNews = value;
            }
        }

        public ViewStates visibilityNewItem
        {
            get
            {
                return _visibilityNewItem;
            }

            set
            {
                _visibilityNewItem = value;
            }
        }
    }
}
