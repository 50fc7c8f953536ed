/*
 * One operation-history entry for a project: content, comment, operator name and time, with no
 * audit item or version.
 */
using System;

namespace CyroDor
{
    public class WinProjectOperate
    {
        public string Id { get; set; }
        public WinProject Project { get; set; }
        public string Content { get; set; }
        public string Comment { get; set; }
        public string Operator { get; set; }
        public DateTime OpeTime { get; set; }

        public WinProjectOperate()
        {
        }
    }
}
