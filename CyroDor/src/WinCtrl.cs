/*
 * Base class for an instrument controller: it holds identity fields set at construction, images,
 * detail and GLP views, and virtual members that subclasses override for communication and GLP
 * data. Its sampling and base-test state comes from instrument managers. A controller that also
 * implements IWinSignalCtrl asks the manager of each of its channels, and any other controller
 * asks its own InsManage.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using CyroDor.Win;

namespace CyroDor
{
    public class WinCtrl
    {
        protected string id;
        protected byte hwc;
        protected string product;
        protected string connImage;
        protected string disconnImage;
        protected string smallImage;

        public WinCtrl(string id, string name, string product, byte hwc)
        {
            this.id = id;
            this.product = product;
            this.hwc = hwc;
        }

        public IWinInstruManage InsManage { get; set; }

        public string SmallImage
        {
            get { return smallImage; }
        } 
        public string Product
        {
            get { return product; }
            set { product = value; }
        }
        public string Name { get; set; }
        /// <summary>
        /// Joins name and product, so Name "P1" and Product "A" give "P1[A]". A null part becomes
        /// empty, because string concatenation treats null as empty.
        /// </summary>
        public string NameWithProduct
        {
            get { return Name + "[" + Product + "]"; }
        }
        public string Id
        {
            get { return id; }
        }
        public byte Hwc
        {
            get { return hwc; }
        }

        /// <summary>
        /// The base returns a new empty list on each call, so callers may change it without
        /// affecting the controller.
        /// </summary>
        public virtual List<DictionaryEntry> Info
        {
            get { return new List<DictionaryEntry>(); }
        }

        public virtual List<DictionaryEntry> Attr
        {
            get { return new List<DictionaryEntry>(); }
        }

        public string ConnImage
        {
            get { return connImage; }
        }
        public string DisconnImage
        {
            get { return disconnImage; }
        }
        public List<string> InfoLog { get; set; }

        public virtual bool HasCom { get { return false; } }
        public virtual void CloseCom() { }
        public virtual bool IsComOpen { get { return false; } }

        public Form ViewDetailForm { get; set; }

        public virtual bool IsConnect { get { return false; } }
        /// <summary>
        /// True if any channel's manager is sampling. Channels without a manager are skipped, and
        /// an empty channel array gives false. For a signal controller its own InsManage is not
        /// consulted.
        /// </summary>
        public virtual bool IsSampling
        {
            get
            {
                if (this is IWinSignalCtrl)
                {
                    foreach (WinSignal ch in (this as IWinSignalCtrl).Channels)
                        if (ch.InsManage != null && ch.InsManage.IsSampling)
                            return true;
                    return false;
                }
                else
                    return InsManage != null && InsManage.IsSampling;
            }
        }
        /// <summary>
        /// Same rule as IsSampling, applied to base testing.
        /// </summary>
        public virtual bool IsBaseTest
        {
            get
            {
                if (this is IWinSignalCtrl)
                {
                    foreach (WinSignal ch in (this as IWinSignalCtrl).Channels)
                        if (ch.InsManage != null && ch.InsManage.IsBaseTest)
                            return true;
                    return false;
                }
                else
                    return InsManage != null && InsManage.IsBaseTest;
            }
        }

        public UserControl GLPUC { get; set; }
        /// <summary>
        /// The base versions of these three methods do nothing.
        /// </summary>
        public virtual void GetGLP() { }
        public virtual void UpdateGLP() { }
        public virtual void ComDlgShowAndConnect (){}
    }

    /// <summary>
    /// DelegateNewCtrlDC builds a Form for a given WinProjectMethod; the other three take a flag or
    /// nothing.
    /// </summary>
    public delegate Form DelegateNewCtrlDC(WinProjectMethod method);
    public delegate void DelegateSaveCtrlUCs(bool saveAs);
    public delegate void DelegateShowNewCtrlDC();
    public delegate void DelegateHandleNoSignal();
}
