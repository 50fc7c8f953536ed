/*
 * Serves as the base panel for controls shown inside a MyCtrlsForm. The three-argument constructor
 * ties the panel to an id, its host form and a BaseUCData built from the control service and that
 * id, and starts an empty Ctrls list. The run-phase and page/data conversion members are empty
 * virtual hooks for subclasses, and InitData routes to ConvertToPage. The running-state checks
 * read the host form's InsManage, and TimerUpdate uses them to switch the panel off while the
 * active window samples or runs a baseline test.
 */
using SzIDataService.Data;
using SzIDataService.Service;
using CyroDor;
using SelbeRo.UserCtrls;
using SzUtil;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SelbeRo.CtrlUC
{
    public partial class MyBaseUC : UserControl
        , IWinUC
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        protected BaseUCData ucData;
        protected MyCtrlsForm ctrlsForm;

        #region create method

        protected string ucName;
        protected string id;
        /// <summary>
        /// Leaves id, ctrlsForm, ucData and Ctrls unset, so members that read the host form or
        /// ucData (TimerUpdate, InfoStr, CheckOperate) need the three-argument constructor.
        /// </summary>
        public MyBaseUC()
        {
            InitializeComponent();
        }

        public MyBaseUC(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService)
        {
            InitializeComponent();
            this.id = id;
            this.ctrlsForm = ctrlsForm;
            this.ucName = "";
            // The data object is keyed by the same id as the panel, and DefaultUCData and InfoStr
            // both go through it.
            this.ucData = new BaseUCData(ctrlService, id);
            Ctrls = new List<IUCCtrl>();
        }

        public string Id { get { return id; } }
        public List<IUCCtrl> Ctrls { get; set; }
        public BaseUCData UcData { get { return ucData; } }
        public string UcName { get { return ucName; } }
        public MyCtrlsForm CtrlsForm { get { return ctrlsForm; } }
        public void DefaultUCData()
        {
            this.ucData.Default();
        }
        #endregion create method

        #region method
        public virtual void InitData()
        {
            ConvertToPage();
        }

        public virtual void UpdateDataByCtrls()
		{
		}

        #region run method
        public virtual void Sample(bool start)
        {
        }
        public virtual void Prepare(bool start)
        {
        }
        public virtual void Inject()
        {
        }
        public virtual void PreAnaly()
        {
        }
        public virtual void Analy(bool start)
        {
        }
        /// <summary>
        /// Called on a timer. A panel that is not on the active method or sequence window always
        /// stays enabled. On the active window, it is disabled while sampling or a baseline test
        /// runs and re-enabled when both stop. It only flips when the state is wrong, so
        /// CurrentEnabled is not called on every tick. The state is kept in canUse, not read
        /// from Enabled, as a CurrentEnabled override may switch only its own controls.
        /// </summary>
        public virtual void TimerUpdate()
        {
            bool running = IsCurrent && (IsSampling || IsBaseTest);
            if (running == canUse)
                CurrentEnabled(canUse = !running);
        }
        /// <summary>
        /// Starts true because a new control is enabled, so ticks before any run make no call.
        /// </summary>
        private bool canUse = true;

        public virtual void CurrentEnabled(bool canUse)
        {
            Enabled = canUse;
        }

        public virtual void BaseTest(bool start)
        {
        }
        #endregion run method

        protected virtual void ConvertToPage()
        {
        }
        public virtual void ConvertToData()
        {
        }

        public virtual string InfoStr
        {
            get
            {
                // A null list returns an empty string without touching ucData. Otherwise each
                // control adds one line, and for a control named P1 with Com null that line is |P1
                // |[ followed by the localized text and ]\r\n; the data's own text comes after the
                // last line.
                if (Ctrls == null) return "";    
                string str = "";
                foreach (IUCCtrl ctrl in Ctrls)
                    str += "|" + ctrl.Name + " |[" 
                        + (ctrl.Com == null ?  Lang.PS("无") : (ctrl.IsConnect ? Lang.PS( "已连接")
                        : Lang.PS( "未连接")))+"]\r\n";
                  return str + ucData.InfoStr;
            }
        }

        protected virtual bool IsSampling
        {
            get { return ctrlsForm.InsManage != null && ctrlsForm.InsManage.IsSampling; }
        }
        protected virtual bool IsBaseTest
        {
            get { return ctrlsForm.InsManage != null && ctrlsForm.InsManage.IsBaseTest; }
        }
        /// <summary>
        /// True only when this panel's form shows the same file, compared by FileFullName, as the
        /// form InsManage marks current. That is CurrCtrlsForm for a WinCtrlsForm host and
        /// CurrSeqForm for a WinSeqForm host; any other host, or any null link along the way, gives
        /// false.
        /// </summary>
        protected virtual bool IsCurrent
        {
            get
            {
                if (ctrlsForm is WinCtrlsForm)
                    return ctrlsForm.InsManage!=null && ctrlsForm.FileMethod != null
                        && ctrlsForm.InsManage.CurrCtrlsForm != null && ctrlsForm.InsManage.CurrCtrlsForm.FileMethod != null
                        && ctrlsForm.FileMethod.FileFullName == ctrlsForm.InsManage.CurrCtrlsForm.FileMethod.FileFullName;
                else if(ctrlsForm is WinSeqForm)
                    return ctrlsForm.InsManage != null && ctrlsForm.FileMethod != null
                        && ctrlsForm.InsManage.CurrSeqForm != null && ctrlsForm.InsManage.CurrSeqForm.FileMethod != null
                        && ctrlsForm.FileMethod.FileFullName == ctrlsForm.InsManage.CurrSeqForm.FileMethod.FileFullName;
                else return false;
            }
        }

        public virtual void InitOpeEnabled(bool canCtrl)
        {
        }

        public virtual void InitShow()
        {
        }

        public virtual void CheckOperate(object sender)
        {
            // The sender is ignored, and ctrlsForm.InsManage must be set because the call goes
            // straight to it.
            ctrlsForm.InsManage.CheckOperate();
        }

        /// <summary>
        /// Unlike TimerUpdate, this does not require IsCurrent, so it is true whenever InsManage
        /// reports sampling or a baseline test, whichever window is active.
        /// </summary>
        public virtual bool IsUsing { get { return IsSampling || IsBaseTest; } }

        public virtual void TabChanged(int selectedId)
        { }
        #endregion method

    }
}
