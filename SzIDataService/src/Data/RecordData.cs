/*
 * Plain record of a named item's creation time, last update time and integer size.
 */
using System;

namespace SzIDataService.Data {
    public class RecordData {
        public string Name { get; set; }
        public DateTime UpdateTime { get; set; }
        public DateTime CreateTime { get; set; }
        public int Size { get; set; }
    }
}
