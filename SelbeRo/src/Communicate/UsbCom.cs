// Stand-in for the USB link: the USB acquisition device and its driver can't be had here.
// It finds no device and does not open; in test mode it lists itself and runs without I/O, like SpCom's test mode.
using System;
using System.Collections.Generic;
using SzUtil;

namespace SelbeRo.Communicate
{
    /// <summary>
    /// USB通讯类 (stand-in)
    /// </summary>
    public class UsbCom : Com
    {
        public UsbCom(string name)
            : base(name, 0)
        {
            this.Products = new List<string>();
        }

        /// <summary>
        /// 扫描到的设备
        /// </summary>
        public List<string> Products
        {
            get; private set;
        }

        /// <summary>
        /// 当前设备
        /// </summary>
        public string CurrProduct
        {
            get; set;
        }

        /// <summary>
        /// 接收频率
        /// </summary>
        public int ReceFreq
        {
            get; set;
        }

        /// <summary>
        /// 扫描设备
        /// </summary>
        public void scanUsbs()
        {
            Products.Clear();
            if (isTest)
                Products.Add(Name);
        }

        public override string GetDescrip()
        {
            return "" + CurrProduct;
        }

        public override bool Open()
        {
            if (isOpen)
                return true;
            if (!isTest)
                throw new Exception(Lang.PS("没有找到USB设备"));
            sendQueue.Clear();
            resendQueue.Clear();
            isOpen = true;
            threadRun(true);
            return true;
        }

        public override bool Close()
        {
            if (!isOpen)
                return true;
            isOpen = false;
            threadRun(false);
            return true;
        }
    }
}
