/*
 * A method file record of one EnumWinProjectMethodType inside an optional method group, and a
 * delegate type that takes a method type and a group.
 */
using System;
using CyroDor.Win;

namespace CyroDor
{
    public delegate void DelegateUpdateMethodFile(EnumWinProjectMethodType type, WinProjectMethodGroup group);

    public class WinProjectMethod
    {
        public string FilePath { get; set; }
        public WinProjectMethodGroup MethodGroup { get; set; }
        public string ProjectId { get; set; }
        public EnumWinProjectMethodType Type { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// Null when FileName is null. Otherwise it is the group path with no separator added, then
        /// the name and the type's enum name: GroupPath "a\", FileName "m1" and Type SS give
        /// "a\m1.SS".
        /// </summary>
        public string FileFullName
        {
            get
            {
                return FileName == null ? null : 
                    ((MethodGroup == null ? "" : MethodGroup.GroupPath)+FileName + "." + Type); 
            }
        }
        public DateTime? UpdateTime { get; set; }
        public string Status { get; set; }

        public WinProjectMethod()
        {
        }
    }

    public enum EnumWinProjectMethodType
    {
        IC, SS, MTD, CDF, SST, WS, CAL
    }
}
