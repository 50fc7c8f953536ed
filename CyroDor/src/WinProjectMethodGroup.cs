/*
 * A method group of one type within a project, with its path; WinProjectMethod.FileFullName puts
 * GroupPath in front of the file name.
 */
using System;

namespace CyroDor
{
    public class WinProjectMethodGroup
    {
        public string Id { get; set; }
        public string GroupPath { get; set; }
        public string ProjectId { get; set; }
        public EnumWinProjectMethodType Type { get; set; }

        public WinProjectMethodGroup()
        {
        }
    }
}
