/*
 * A node of the project-group tree, linked to its parent.
 */
using System;

namespace CyroDor
{
    public class WinProjectGroup
    {
        public string Id { get; set; }
        public WinProjectGroup ParentGroup { get; set; }
        public string Name { get; set; }
        public string Descrip { get; set; }
        public DateTime CreateTime { get; set; }
        public int ChildCount { get; set; }

        /// <summary>
        /// Recurses up the parents and joins names with a backslash, so "Lab" under "Root" gives
        /// "Root\Lab". The parent chain must end in a group with no parent.
        /// </summary>
        public string FullPath
        {
            get {
                if (ParentGroup == null)
                    return Name;
                else
                    return ParentGroup.FullPath + @"\" + Name;
            }
        }

        public WinProjectGroup()
        {
        }
    }
}
