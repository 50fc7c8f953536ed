/*
 * Two subclasses of imgs expose named System.Drawing.Bitmap properties, each getter passing a
 * fixed string key to the inherited load method and returning its result. Each constructor hands
 * its directory string straight to the imgs base constructor. Neither class keeps fields, so every
 * property read calls load again, and which image a key yields depends on load and that argument.
 */
namespace prinolio
{
    /// <summary>
    /// Each getter's key equals its property name, so renaming a property leaves the key unchanged,
    /// while editing the string changes which image load is asked for.
    /// </summary>
    public class imgChmShortcut : imgs
    {
        public imgChmShortcut(string dir)
            : base(dir)
        {
        }
        public System.Drawing.Bitmap Overlay
        {
            get
            {
                // With no backing field, every read of Overlay repeats the load call; a caller
                // that needs one shared Bitmap should keep the returned object.
                return load("Overlay");
            }
        }
        public System.Drawing.Bitmap ChmBrowser
        {
            get
            {
                return load("ChmBrowser");
            }
        }
        public System.Drawing.Bitmap CloseAll
        {
            get
            {
                return load("CloseAll");
            }
        }
        public System.Drawing.Bitmap Open
        {
            get
            {
                return load("Open");
            }
        }
        public System.Drawing.Bitmap Save
        {
            get
            {
                return load("Save");
            }
        }
        public System.Drawing.Bitmap Option
        {
            get
            {
                return load("Option");
            }
        }
        public System.Drawing.Bitmap Preview
        {
            get
            {
                return load("Preview");
            }
        }
        public System.Drawing.Bitmap Print
        {
            get
            {
                return load("Print");
            }
        }
        public System.Drawing.Bitmap WidthStyle
        {
            get
            {
                return load("WidthStyle");
            }
        }
        public System.Drawing.Bitmap OpenSpec
        {
            get
            {
                // imgChmButtons.OpenSpec uses the same key OpenSpec, but the two go through
                // separate instances, each built with its own dir.
                return load("OpenSpec");
            }
        }
    }
    /// <summary>
    /// Works like imgChmShortcut with its own key set, including the numbered keys WS1 to WS3 and
    /// ND1 to ND3, used as they stand.
    /// </summary>
    public class imgChmButtons : imgs
    {
        public imgChmButtons(string dir)
            : base(dir)
        {
        }
        public System.Drawing.Bitmap Icon
        {
            get
            {
                // Icon is the only property here whose key differs from its name: it asks load for
                // the upper-case ICON, so a match depends on how load compares keys.
                return load("ICON");
            }
        }
        public System.Drawing.Bitmap Back
        {
            get
            {
                return load("Back");
            }
        }
        public System.Drawing.Bitmap Next
        {
            get
            {
                return load("Next");
            }
        }
        public System.Drawing.Bitmap WS1
        {
            get
            {
                return load("WS1");
            }
        }
        public System.Drawing.Bitmap WS2
        {
            get
            {
                return load("WS2");
            }
        }
        public System.Drawing.Bitmap WS3
        {
            get
            {
                return load("WS3");
            }
        }
        public System.Drawing.Bitmap ND1
        {
            get
            {
                return load("ND1");
            }
        }
        public System.Drawing.Bitmap ND2
        {
            get
            {
                return load("ND2");
            }
        }
        public System.Drawing.Bitmap ND3
        {
            get
            {
                return load("ND3");
            }
        }
        public System.Drawing.Bitmap ChmInfo
        {
            get
            {
                return load("ChmInfo");
            }
        }
        public System.Drawing.Bitmap OpenSpec
        {
            get
            {
                return load("OpenSpec");
            }
        }
        public System.Drawing.Bitmap CloseAllSpec
        {
            get
            {
                return load("CloseAllSpec");
            }
        }
        public System.Drawing.Bitmap ClearCalibFile
        {
            get
            {
                return load("ClearCalibFile");
            }
        }
    }
}
