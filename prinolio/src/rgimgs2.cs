/*
 * Three more imgs subclasses each offer a set of Bitmap properties whose getters pass a fixed key
 * to the inherited load and return its result. Each constructor passes its dir argument unchanged
 * to the imgs base constructor, and no class stores state of its own, so each property read is a
 * fresh load call for its key. imgCalMenu and imgCalShortcut share most keys but are separate
 * instances, so the same key can be resolved against different dir values.
 */
namespace prinolio
{
    /// <summary>
    /// Beyond the keys it shares with imgCalShortcut, this set adds Preview, Print and Option,
    /// which imgCalShortcut lacks, and it has no AddSelCmpd.
    /// </summary>
    public class imgCalMenu : imgs
    {
        public imgCalMenu(string dir)
            : base(dir)
        {
        }
        public System.Drawing.Bitmap New
        {
            get
            {
                return load("New");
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
        public System.Drawing.Bitmap OpenStand
        {
            get
            {
                return load("OpenStand");
            }
        }
        public System.Drawing.Bitmap CloseStand
        {
            get
            {
                return load("CloseStand");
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
        public System.Drawing.Bitmap AddAllCmpds
        {
            get
            {
                return load("AddAllCmpds");
            }
        }
        /// <summary>
        /// AddCmpdsLevel and AddCmpdLevel differ by one letter, and each getter passes its own
        /// string, so swapping the strings would silently ask load for the other image.
        /// </summary>
        public System.Drawing.Bitmap AddCmpdsLevel
        {
            get
            {
                return load("AddCmpdsLevel");
            }
        }
        public System.Drawing.Bitmap AddCmpdLevel
        {
            get
            {
                return load("AddCmpdLevel");
            }
        }
        public System.Drawing.Bitmap CusCalcu
        {
            get
            {
                return load("CusCalcu");
            }
        }
        public System.Drawing.Bitmap Option
        {
            get
            {
                return load("Option");
            }
        }
    }
    /// <summary>
    /// This key set closely mirrors imgCalMenu, but a key added to one class is not added to the
    /// other, so both need editing when a shared key is renamed.
    /// </summary>
    public class imgCalShortcut : imgs
    {
        public imgCalShortcut(string dir)
            : base(dir)
        {
        }
        public System.Drawing.Bitmap New
        {
            get
            {
                return load("New");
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
        public System.Drawing.Bitmap OpenStand
        {
            get
            {
                return load("OpenStand");
            }
        }
        public System.Drawing.Bitmap CloseStand
        {
            get
            {
                return load("CloseStand");
            }
        }
        public System.Drawing.Bitmap AddAllCmpds
        {
            get
            {
                return load("AddAllCmpds");
            }
        }
        /// <summary>
        /// Of the classes here, only this one asks for AddSelCmpd.
        /// </summary>
        public System.Drawing.Bitmap AddSelCmpd
        {
            get
            {
                return load("AddSelCmpd");
            }
        }
        public System.Drawing.Bitmap AddCmpdsLevel
        {
            get
            {
                return load("AddCmpdsLevel");
            }
        }
        public System.Drawing.Bitmap AddCmpdLevel
        {
            get
            {
                return load("AddCmpdLevel");
            }
        }
        public System.Drawing.Bitmap CusCalcu
        {
            get
            {
                return load("CusCalcu");
            }
        }
    }
    /// <summary>
    /// The smallest set, with only the ICON and Clear keys.
    /// </summary>
    public class imgCalButtons : imgs
    {
        public imgCalButtons(string dir)
            : base(dir)
        {
        }
        public System.Drawing.Bitmap Icon
        {
            get
            {
                // As with Icon in imgChmButtons, the key is the upper-case ICON rather than the
                // property name.
                return load("ICON");
            }
        }
        public System.Drawing.Bitmap Clear
        {
            get
            {
                return load("Clear");
            }
        }
    }
}
