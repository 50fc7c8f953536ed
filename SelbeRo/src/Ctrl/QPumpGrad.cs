/*
 * Controls a four-pump gradient device by keeping gradient state locally: a data list, a running
 * flag, start and end times, a valve index and an end mode. SetGrad stores the list, and StartGrad
 * marks the program running and records its start time and end mode. EndGrad clears the flag,
 * stamps the end time once and, for end mode 1, calls SetInitGrad. Each operation first calls
 * CheckConnect and logs an operator message through the instrument manager. GradTimeSpan and Info
 * turn this state into an elapsed time and a valve letter for display.
 */
using System;
using log4net;
using System.Collections.Generic;
using SzUtil;
using SelbeRo.Common;
using SelbeRo.Communicate;
using SelbeRo.CtrlUC;
using SelbeRo.Manage;
using CyroDor;
using SzIDataService.Data;
using Constant = SzUtil.Constant;

namespace SelbeRo.Ctrl
{
	/// <summary>
	/// 四泵梯度控制器
	/// </summary>
	public class QPumpGrad : MyCtrl, IUCQPumpGrad, IUCCtrl
	{
		//static方法, 获取当前class (用法前有static修饰的是属于类, 而不是对象的方法)
		private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

#region 字段

		/// <summary>
		/// 当前正在梯度
		/// </summary>
		protected bool isGrading;

		/// <summary>
		/// 当前梯度数据列表
		/// </summary>
		protected List<QPumpGradData> grad;

        /// <summary>
        /// 当前阀
        /// </summary>
        protected int valve;

        /// <summary>
        /// 梯度开始时刻
        /// </summary>
        protected DateTime? gradStartTime;

        /// <summary>
        /// 梯度结束时刻
        /// </summary>
        protected DateTime? gradEndTime;

        /// <summary>
        /// 梯度结束时的状态 (0:保持当前, 1:初始值)
        /// </summary>
        protected int gradEnd;

#endregion 字段

#region 构造方法

		/// <summary>
		/// 构造方法
		/// </summary>
        public QPumpGrad(string id, string name, string product, byte hwc, Com com, Protocol protocol, string ctrlUcId)
			: base(id, name, product, hwc, com, protocol, ctrlUcId)
		{
            this.smallImage = Constant.IMAGE_CTRL_CONN_QPUMPGRAD;
			this.connImage = Constant.IMAGE_CTRL_CONN_QPUMPGRAD;
			this.disconnImage = Constant.IMAGE_CTRL_DISCONN_QPUMPGRAD;
            this.isGrading = false;
            // -1 means no valve is known yet, and Info shows an empty string for any value of -1
            // or below.
            this.valve = -1;
            this.grad = new List<QPumpGradData>();
            this.comNote = Lang.PS("通讯连上后将停止泵");
		}

#endregion 构造方法

#region 属性

        /// <summary>
        /// 当前梯度程序的时间长度
        /// </summary>
        public virtual TimeSpan GradTimeSpan
        {
            get
            {
                // Before any StartGrad there is no start time, so the span is zero.
                if (this.gradStartTime == null) {
                    return default(TimeSpan);
                }
                else {
                    // While running, the end time is null and the span grows with the clock; after
                    // EndGrad it is fixed. For example, a start at 10:00:00 and an end at 10:12:30
                    // give 12.5 minutes.
                    return (this.gradEndTime == null ? DateTime.Now : this.gradEndTime.Value) - this.gradStartTime.Value;
                }
            }
        }
		
        /// <summary>
        /// 梯度结束的状态 (0:保持当前, 1:初始值)
        /// </summary>
        public int GradEnd
        {
            get
            {
                return this.gradEnd;
            }
        }

        public override List<System.Collections.DictionaryEntry> Info
        {
            get
            {
                List<System.Collections.DictionaryEntry> list = base.Info;
                // Minutes are shown with two decimals, so 12.5 minutes appears as "12.50min".
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("梯度程序"), GradTimeSpan.TotalMinutes.ToString("N2") + "min"));
                // The index is offset from 'A', so 0 shows as A and 2 as C.
                list.Add(new System.Collections.DictionaryEntry(Lang.PS("阀"), this.valve <= -1 ? "" : ((char)('A' + this.valve)).ToString()));
                return list;
            }
        }
		/// <summary>
		/// 当前正在梯度
		/// </summary>
		public virtual bool IsGrading
		{
			get { return this.isGrading; }
		}

        /// <summary>
        /// 当前梯度数据列表
        /// </summary>
        public virtual List<QPumpGradData> GradData
        {
            // Returns the same list object that SetGrad stored, so changes made through it change
            // the controller's data.
            get { return this.grad; }
        }

        /// <summary>
        /// 当前阀
        /// </summary>
        public virtual int Valve
        {
            get { return this.valve; }
        }
#endregion 属性

#region IUCPumpGrad接口方法

        /// <summary>
        /// 设置梯度数据列表
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetGrad(List<QPumpGradData> data)
        {
            this.CheckConnect();

            // Keeps the caller's list reference rather than a copy; a null argument is stored as
            // is.
            grad = data;

            (this.InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name, Lang.PS("设置梯度")));
        }

        /// <summary>
        /// 开始梯度程序
        /// </summary>
        /// <param name="gradEnd">梯度结束后保持时的状态 (0:当前值, 1:初始值)</param>
        public virtual void StartGrad(int gradEnd)
        {
            this.CheckConnect();
            
            this.isGrading = true;
            this.gradStartTime = DateTime.Now;
            // Clearing the end time makes GradTimeSpan measure against the current clock again,
            // and a restart also replaces the start time.
            this.gradEndTime = null;
            // Any value other than 0 or 1 is logged as stopping the gradient; EndGrad acts only on
            // 1.
            this.gradEnd = gradEnd;
    
            (this.InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name, 
                Lang.PS("开始梯度程序,结束时:{0}", gradEnd == 0 ? Lang.PS("保持当前") : (gradEnd == 1 ? Lang.PS("初始值") : Lang.PS("停止梯度")))));
        }

        /// <summary>
        /// 强行结束梯度程序 (停止当前正在进行的梯度)
        /// </summary>
        public virtual void EndGrad()
        {
            this.CheckConnect();
            
            // Does nothing when no program is running, so repeated calls neither move the end time
            // nor log twice.
            if (isGrading)
            {
                this.isGrading = false;
                
                // The end time is stamped only if it is not already set.
                if(this.gradEndTime == null)
                    this.gradEndTime = DateTime.Now;

                if (this.gradEnd == 1)
                {
                    // Calls the virtual parameterless overload, which derived controllers can
                    // override to restore their initial values.
                    this.SetInitGrad();
                    (this.InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name, Lang.PS("设置初始值")));
                }
                (this.InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name, Lang.PS("梯度程序结束")));
            }
        }

        /// <summary>
        /// 设置泵初始值
        /// </summary>
        public virtual void SetInitGrad()
        {
        }

        /// <summary>
        /// 设置初始百分比
        /// </summary>
        public virtual void SetInitGrad(QPumpGradData data)
        {
            this.CheckConnect();
        
            // Sv0 to Sv3 are read as the A to D percentages and used to build the log text.
            float initA = data.Sv0;
            float initB = data.Sv1;
            float initC = data.Sv2;
            float initD = data.Sv3;
            (this.InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name, Lang.PS("初始阀{0}", initA + "%," + initB + "%," + initC + "%," + initD + "%")));
        }

        /// <summary>
        /// 设置阀
        /// </summary>
        /// <param name="valve">阀号 0, 1, 2</param>
        public virtual void SetValve(int valve)
        {
            // The log maps the valve number to a letter in the same way as Info, so 1 becomes B.
            this.CheckConnect();

            (this.InsManage as InstruManage).AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, this.Name, Lang.PS("设置阀为{0}", (char)('A' + valve))));
        }

#endregion IUCPumpGrad接口方法

#region IUCCtrl接口方法

		/// <summary>
		/// 名称
		/// </summary>
		string IUCCtrl.Name { get { return this.Name; } }

		/// <summary>
		/// 产品
		/// </summary>
		string IUCCtrl.Product { get { return this.Product; } }

#endregion IUCCtrl接口方法
	}
}
