namespace SzCtrlQ2000.Data
{
    /// <summary>
    /// 参数设置页, in the order of ASmplUCData_Q2000.SetSelectNames
    /// </summary>
    public enum ParSetPage { Tip, Needle, Inflate, Rack }

    /// <summary>
    /// 收集架调试位置, in the order of ASmplUCData_Q2000.AdjustPosiRackNames
    /// </summary>
    public enum RackPosi { Collect, Wash, Waste, DirectOut, RecIm, WasteToWash }

    /// <summary>
    /// 打气组件调试位置, in the order of ASmplUCData_Q2000.AdjustPosiInflateNames
    /// </summary>
    public enum InflatePosi { Inflate }
}
