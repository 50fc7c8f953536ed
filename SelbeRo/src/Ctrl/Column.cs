/*
 * Represents a column device that adds nothing to the shared controller base except the column
 * icons for small, connected and disconnected display.
 */
using System;
using SelbeRo.Communicate;
using SelbeRo.Common;
using SzUtil;

namespace SelbeRo.Ctrl
{
    public class Column:MyCtrl
    {   
        public Column(string id, string name, string product, byte hwc, Com com, Protocol protocol, String ctrlUcId)
            : base(id, name, product, hwc, com, protocol, ctrlUcId)
        {
            smallImage = Constant.IMAGE_SMALL_COLUMN;
            connImage = Constant.IMAGE_CTRL_CONN_COLUMN;
            disconnImage = Constant.IMAGE_CTRL_DISCONN_COLUMN;
        }
    }
}
