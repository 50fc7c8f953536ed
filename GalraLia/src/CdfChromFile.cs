using System;

namespace GalraLia
{
    /// <summary>
    /// A chromatogram file as the host sees it: logical path (project view) and real path on disk,
    /// the same fields as prinolio.cdf.ChromFile.
    /// </summary>
    public class CdfChromFile
    {
        public CdfChromFile() { }
        public CdfChromFile(string id, bool fromProject, string projectId, string projectName, string lFullPath, string rFullPath, int openRight)
        {
            Id = id;
            FromProject = fromProject;
            ProjectId = projectId;
            ProjectName = projectName;
            LFullPath = lFullPath;
            RFullPath = rFullPath;
            OpenRight = openRight;
        }
        public string Id { get; set; }
        public bool FromProject { get; set; }
        public string ProjectId { get; set; }
        public string ProjectName { get; set; }
        public string LFullPath { get; set; }
        public string RFullPath { get; set; }
        public int OpenRight { get; set; }
    }
}
