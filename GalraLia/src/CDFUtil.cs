using System;
using System.Drawing;
using prinolio.cdf;
using General;
using General.ChromProc;

namespace GalraLia
{
    public class CDFUtil
    {
        public static ChromFile ConvertToChromFile(CdfChromFile cf)
        {
            if (cf == null) return null;
            ChromFile f = new ChromFile();
            f.ID = cf.Id;
            f.fromProject = cf.FromProject;
            f.projectID = cf.ProjectId;
            f.projectName = cf.ProjectName;
            f.lFullPath = cf.LFullPath;
            f.rFullPath = cf.RFullPath;
            f.OpenRight = cf.OpenRight;
            return f;
        }
        /// <summary>
        /// Prints the report of a saved chromatogram without a window: the file's method is applied
        /// first, and printing starts when that finishes.
        /// </summary>
        public void ChromOutput(CdfChromFile cf, string user, Image sign, string printStyleFile)
        {
            MyCDF cdf = new MyCDF();
            if (!cdf.Load(cf.RFullPath, false)) return;
            cdf.CF = ConvertToChromFile(cf);
            cdf.ApplyChromMethod(c => ChromWin.ChromOutput(user, sign, printStyleFile, false, c));
        }
    }
}
