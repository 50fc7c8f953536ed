/*
 * Loads the program's images from subfolders under the application's startup folder. `images`
 * holds the shared root folder name and one loader object per subfolder. Each loader property
 * calls `load`, which builds the full path and passes it to `LoadImage`. `LoadImage` tries the
 * .png name first, then .jpg, and makes the colour of the top-left pixel transparent. Every
 * property read goes to disk again and returns a new `Bitmap`, so the caller owns each image it
 * gets.
 */
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace prinolio
{
    /// <summary>
    /// Static entry point to the loaders; each field below is created once, when the class is first
    /// used, with the name of the subfolder it reads from.
    /// </summary>
    public class images
    {
        /// <summary>
        /// Joined as StartupPath + "/prinolioImages/" + "Chrom-Menu/" + "Open", then ".png" or ".jpg"
        /// is appended.
        /// </summary>
        public static string dir = "/prinolioImages/";

        public static imgChmBrowser ChmBrowser = new imgChmBrowser("Chrom-Browser/");
        public static imgChmMenu ChmMenu = new imgChmMenu("Chrom-Menu/");
        public static imgChmShortcut ChmShortcut = new imgChmShortcut("Chrom-Shortcut/");
        public static imgChmButtons ChmButtons = new imgChmButtons("Chrom-Buttons/");
        public static imgCalMenu CalMenu = new imgCalMenu("Calib-Menu/");
        public static imgCalButtons CalButtons = new imgCalButtons("Calib-Buttons/");
        public static imgCalShortcut CalShortcut = new imgCalShortcut("Calib-Shortcut/");
    }

    /// <summary>
    /// Base for the per-folder loaders; `dir` is the subfolder name, ending in a slash, that `load`
    /// puts between the shared root and the file name.
    /// </summary>
    public abstract class imgs
    {
        protected string dir = "";
        public imgs(string dir)
        {
            this.dir = dir;
        }
        protected Bitmap load(string file)
        {
            // Always passes transparent as true, so every image read through a loader property has
            // its top-left colour removed.
            return LoadImage(Application.StartupPath + images.dir + dir + file, true);
        }



        /// <summary>
        /// Returns null when neither the .png nor the .jpg file exists. Any exception while opening
        /// the file or making it transparent yields a 48 by 32 solid gray bitmap instead, so
        /// callers get either null or a usable image.
        /// </summary>
        public static Bitmap LoadImage(string file, bool transparent)
        {
            try
            {
                Bitmap image = null;
                string name = file + ".png";
                if (File.Exists(name))
                    image = new Bitmap(name);
                else
                {
                    name = file + ".jpg";
                    if (File.Exists(name))
                        image = new Bitmap(name);
                }
               
               // Transparency is keyed on pixel (0,0). If that pixel is white, every white pixel
               // in the image becomes transparent, including white areas inside the picture
               // itself.
               if (image!=null && transparent)
               {
                   Color color = image.GetPixel(0,0);
                   image.MakeTransparent(color);
               }
               return image;
            }
            catch
            {
                Bitmap image = new Bitmap(48, 32);
                for (int i = 0; i < image.Width; i++)
                {
                    for (int j = 0; j < image.Height; j++)
                        image.SetPixel(i, j, Color.Gray);
                }
                return image;
            }
        }

    }
    public class imgChmBrowser : imgs
    {
        public imgChmBrowser(string dir) : base(dir) { }
        /// <summary>
        /// Each getter loads the file named like the property, so renaming a file on disk means
        /// changing the string here as well.
        /// </summary>
        public Bitmap Reinit { get { return load("Reinit"); } }
        public Bitmap Close { get { return load("Close"); } }
        public Bitmap CollapseAll { get { return load("CollapseAll"); } }
        public Bitmap AppExe { get { return load("AppExe"); } }
        public Bitmap Back { get { return load("Back"); } }
        public Bitmap Next { get { return load("Next"); } }
        public Bitmap UpLevel { get { return load("UpLevel"); } }
        public Bitmap Desktop { get { return load("Desktop"); } }
        public Bitmap Driver { get { return load("Driver"); } }
        public Bitmap Folder { get { return load("Folder"); } }
        public Bitmap FolderOpen { get { return load("FolderOpen"); } }
    }
    public class imgChmMenu : imgs
    {
        public imgChmMenu(string dir) : base(dir) { }
        public Bitmap Overlay { get { return load("Overlay"); } }
        public Bitmap ChmBrowser { get { return load("ChmBrowser"); } }
        public Bitmap CloseAll { get { return load("CloseAll"); } }
        public Bitmap Open { get { return load("Open"); } }
        public Bitmap Save { get { return load("Save"); } }
        public Bitmap Option { get { return load("Option"); } }
        public Bitmap New { get { return load("New"); } }
        public Bitmap Open2 { get { return load("Open2"); } }
        public Bitmap Save2 { get { return load("Save2"); } }
        public Bitmap UpdateFromCalib { get { return load("UpdateFromCalib"); } }
    }
}
