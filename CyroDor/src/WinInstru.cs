/*
 * An instrument record: a fixed id, a settable name and image, a Style code starting at 0, and a
 * file name.
 */
namespace CyroDor
{
    public class WinInstru
    {
        protected string id;

        public WinInstru(string id, string name)
        {
            this.id = id;
            Name = name;
            Style = 0;
        }

        public string Name { get; set; }
        public string Img { get; set; }
        public string Id
        {
            get { return id; }
        }

        /// <summary>
        /// Style is an int whose values are those of EnumWinInstruStyle, so the default 0 means LC.
        /// </summary>
        public int Style { get; set; }
        public string SsFile { get; set; }
    }

    /// <summary>
    /// The values of WinInstru.Style: liquid or gas chromatograph.
    /// </summary>
    public enum EnumWinInstruStyle
    {
        LC = 0,
        GC = 1
    }
}
