/*
 * Holds the instrument configuration: a list of instrument managers and the controller list Ctrls,
 * linked through the InsManage of each controller or signal channel. InitByConfig rebuilds the
 * instruments from the config service, reattaches controllers and channels to them by id, restores
 * each controller's port settings and reopens ports that were saved as open. SaveConfig writes the
 * same links back by reading each instrument's Ctrls. UpdateInstruManagesCtrls recomputes those
 * per-instrument lists from the links. Ctrls must be assigned, and InitByDefault or InitByConfig
 * called, before these methods run; the remaining methods pass straight through to the config
 * service.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Reflection;
using SelbeRo.Ctrl;
using CyroDor;
using SzUtil;
using CyroDor.Win;

using SzIDataService.Data;
using SzIDataService.Service;
using SelbeRo.UserCtrls;
using log4net;
using SelbeRo.Common;
using SelbeRo.CtrlUC;
using SelbeRo.Communicate;

namespace SelbeRo.Manage
{
    public class ConfigManage : IWinConfigManage
    {
        /// <summary>
        /// Null until InitByDefault or InitByConfig runs, so AddInstruManage, SaveConfig and
        /// UpdateInstruManagesCtrls dereference null before that.
        /// </summary>
        protected List<IWinInstruManage> instruManages;
        protected IConfigService service;

        public ConfigManage(IConfigService configService)
        {
            service = configService;
        }
        public IConfigService Service { get { return service; } }
       
        #region IWinConfigManage 成员
        public WinUser User { get; set; }
        public string ManageName { get { return Lang.PS("仪器配置"); } }
        public List<WinCtrl> Ctrls { get; set; }

        public List<IWinInstruManage> InstruManages { get { return instruManages; } }

        /// <summary>
        /// The new instrument gets a fresh GUID as its id. Last() returns its wrapper because the
        /// virtual overload appends to the end of the list.
        /// </summary>
        public IWinInstruManage AddInstruManage(String name)
        {
            MyInstru ins = new MyInstru(Guid.NewGuid().ToString(), name);
            this.AddInstruManage(ins);
            return instruManages.Last();
        }
        /// <summary>
        /// Only removes the entry from the list. Controllers or channels whose InsManage still
        /// points to it keep that reference.
        /// </summary>
        public void DeleteInstruManage(IWinInstruManage instruManage)
        {
            this.instruManages.Remove(instruManage);
        }
        /// <summary>
        /// Rebuilds each instrument's Ctrls from the links. A signal controller is taken when any
        /// of its channels points to the instrument, and its own InsManage is ignored; the break
        /// adds it once even if several channels match. For example, a controller with channel A on
        /// instrument 1 and channel B on instrument 2 appears in both lists.
        /// </summary>
        public void UpdateInstruManagesCtrls()
        {
            foreach (IWinInstruManage ins in InstruManages)
            {
                List<WinCtrl> ctrls = new List<WinCtrl>();
                foreach (WinCtrl ctrl in this.Ctrls)
                {
                    if (ctrl is IWinSignalCtrl)
                    {
                        foreach (WinSignal wins in (ctrl as IWinSignalCtrl).Channels)
                        {
                            if (wins.InsManage == ins)
                            {
                                ctrls.Add(ctrl);
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (ctrl.InsManage == ins)
                            ctrls.Add(ctrl);
                    }
                }
                ins.Ctrls = ctrls;

                // Debug dump of the list just built. For signal controllers it shows only the
                // channels that belong to this instrument.
                log.Debug(ins.Instru.Name + "============");
                foreach (CyroDor.WinCtrl c in ctrls)
                {
                    if (c is IWinSignalCtrl)
                    {
                        foreach (WinSignal wins in (c as IWinSignalCtrl).Channels)
                        {
                            if (wins.InsManage == ins)
                                log.Debug(c.Name + "(" + c.Product + ")" + wins.Name);
                        }
                    }
                    else
                        log.Debug(c.Name + "(" + c.Product + ")");
                }
            }
        }


        /// <summary>
        /// Read from the INI key "version_name". Id is empty here and is virtual, so a subclass can
        /// supply the key used by GetVersionUpdate.
        /// </summary>
        public virtual string Name { get { return service.QueryINIConfigValue("version_name"); } }
        public virtual string Id { get { return ""; } }
        

        /// <summary>
        /// Base versions do nothing: InitCtrls is empty, NewCtrlUCs returns an empty list and
        /// NewSeqUC returns null.
        /// </summary>
        public virtual void InitCtrls()
        {
        }
        public virtual void InitByDefault()
        {
            instruManages = new List<IWinInstruManage>();
        }
        /// <summary>
        /// Each instrument is wrapped in an InstruManage that is given this config manager.
        /// </summary>
        public virtual void AddInstruManage(MyInstru instru)
        {
            instruManages.Add(new InstruManage(instru, this));

        }

        public virtual List<MyBaseUC> NewCtrlUCs(WinCtrlsForm ctrlsForm, List<String> ctrlsUcIds, List<IUCCtrl> ctrls)
       {
           return new List<MyBaseUC>();
       }
        public virtual List<MyBaseUC> NewSeqUC(WinSeqForm seqForm, String ctrlsUcId, IUCCtrl sampler)
        {
            return null;
        }

        /// <summary>
        /// Overloads bound to a project keep the project and the update callback. The path-only
        /// overloads pass null for both.
        /// </summary>
        public IWinMethodForm NewCtrlsForm(WinProjectMethod icFile, WinProject project, WinUser user, DelegateUpdateMethodFile onUpdateMethodFile)
        {
            WinCtrlsForm ctrlsForm = new WinCtrlsForm(project, user, onUpdateMethodFile);
            ctrlsForm.LoadFile(icFile);
            return ctrlsForm;
        }
        public IWinMethodForm NewCtrlsForm(String fileFullPath, WinUser user)
        {
            WinCtrlsForm ctrlsForm = new WinCtrlsForm(null, user,null);
            ctrlsForm.LoadFile(fileFullPath);
            return ctrlsForm;
        }
        public IWinMethodForm NewSeqForm(WinProjectMethod ssFile, WinProject project, WinUser user, DelegateUpdateMethodFile onUpdateMethodFile)
        {
            WinSeqForm seqForm = new WinSeqForm(project,user,onUpdateMethodFile);
            seqForm.LoadFile(ssFile);
            return seqForm;
        }
        public IWinMethodForm NewSeqForm(String fileFullPath, WinUser user)
        {
            WinSeqForm seqForm = new WinSeqForm(null,user,null);
            seqForm.LoadFile(fileFullPath);
            return seqForm;
        }

        /// <summary>
        /// Instruments are written first, then controllers. Controllers are collected from each
        /// instrument's Ctrls, so only controllers linked to some instrument are saved, and those
        /// lists should be refreshed with UpdateInstruManagesCtrls after links change. An Instru
        /// that is not a MyInstru converts to a null entry.
        /// </summary>
        public void SaveConfig()
        {
            List<InstruData> ivdatas = new List<InstruData>();
            for (int i = 0; i < instruManages.Count; i++)
            {
                ivdatas.Add(ConvertToInstruData(instruManages[i].Instru as MyInstru));
            }
            service.UpdateInstruData(ivdatas);

            List<CtrlData> cdatas = new List<CtrlData>();
            for (int i = 0; i < instruManages.Count; i++)
            {
                for (int j = 0; j < instruManages[i].Ctrls.Count; j++)
                {
                    // A controller shared by several instruments, such as one with channels on
                    // different instruments, is written once; the first occurrence wins.
                    if ((cdatas.Find(u => u.Id == instruManages[i].Ctrls[j].Id) == null))
                        cdatas.Add(ConvertToCtrlData(instruManages[i].Ctrls[j] as MyCtrl));
                }
            }
            service.UpdateCtrlData(cdatas); 
        }

        /// <summary>
        /// Throws when the initial config file is absent. Otherwise it replaces instruManages
        /// entirely, so earlier instrument managers are dropped.
        /// </summary>
        public void InitByConfig()
        {
            if (!service.InitConfigFileExist)
                throw new Exception("default config is not exist");

            List<InstruData> insDatas = service.QueryInstruData();
            instruManages = new List<IWinInstruManage>();
            for (int i = 0; i < insDatas.Count; i++)
            {
                this.AddInstruManage(ConvertToInstruInfor(insDatas[i]));
            }

            List<CtrlData> cdatas = service.QueryCtrlData();
            List<MyCtrl> ctrls = new List<MyCtrl>();
            for (int i = 0; i < cdatas.Count; i++)
            {
                CtrlData cdata = cdatas[i];
                // Saved controllers with no matching id in Ctrls are skipped, which is why Ctrls
                // must be assigned first.
                MyCtrl ctrl = Ctrls.Find(u => u.Id == cdata.Id) as MyCtrl;
                if (ctrl == null)
                    continue;
                ctrls.Add(ctrl);
                try
                {
                    // A saved instrument id with no match, or a null one, leaves the controller
                    // unassigned.
                    ctrl.InsManage = instruManages.Find(u => u.Instru.Id == cdata.InstruId);
                    // Channel links are restored only when the saved channel count equals the
                    // controller's current count. Otherwise the channels keep whatever links they
                    // already have.
                    if (cdata.HasChannels && ctrl is IWinSignalCtrl && cdata.ChannelIds.Length == (ctrl as IWinSignalCtrl).Channels.Length)
                    {
                        for (int j = 0; j < cdata.ChannelIds.Length; j++)
                        {
                            // Channels are matched by id, not by position. A saved id with no
                            // matching channel is skipped.
                            WinSignal[] arr = (ctrl as IWinSignalCtrl).Channels.Where(u => u.Id == cdata.ChannelIds[j]).ToArray();
                            if (arr == null || arr.Length == 0)
                                continue;
                            // An empty saved id is turned into null before the lookup, the same
                            // value ConvertToCtrlData writes for an unlinked channel.
                            String instruId = cdata.ChannelInstruIds[j] == String.Empty ? null : cdata.ChannelInstruIds[j];
                            arr[0].InsManage = instruManages.Find(u => u.Instru.Id == instruId);
                        }
                    }
                }
                catch(Exception ex)
                {
                    // A failure is logged and the loop moves on. The controller is already in
                    // ctrls, so its port is still restored below.
                    log.Error("初始化 " + ctrl.Name + " 配仪器失败,原因:" + ex.Message);
                    log.Error(ex.StackTrace);
                }
            }

            // Second pass, run after every link is set, because whether a port is opened depends
            // on the InsManage values.
            for (int i = 0; i < ctrls.Count; i++)
            {
                // Never null, because ctrls holds only controllers found through the ids in
                // cdatas.
                CtrlData cd = cdatas.Find(u => u.Id == ctrls[i].Id);
                try
                {
                    Com c = ctrls[i].Com;
                    #region 端口初始化

                    // Type codes match ConvertToCtrlData: 0 is a serial port name, 1 is a USB
                    // product, and 2 to 4 are "address,port" network endpoints. If the code and
                    // the actual Com class disagree, no setting is applied.
                    if (cd.ComType == 0 && c is SpCom)
                        (c as SpCom).Port = cd.Com;
                    else if (cd.ComType == 1 && c is UsbCom)
                    {
                        (c as UsbCom).CurrProduct = cd.Com;
                    }
                    else if (cd.ComType == 2 && c is UdpCom)
                    {
                        // The string is split at the comma into address and port. A missing port
                        // or a bad number throws, and the catch below logs it.
                        String ip = cd.Com.Split(',')[0];
                        int port = int.Parse(cd.Com.Split(',')[1]);
                        (c as UdpCom).ServerIEP = new IPEndPoint(IPAddress.Parse(ip), port);
                    }
                    else if (cd.ComType == 3 && c is TcpClientCom)
                    {
                        String ip = cd.Com.Split(',')[0];
                        int port = int.Parse(cd.Com.Split(',')[1]);
                        (c as TcpClientCom).SetServerIp(new IPEndPoint(IPAddress.Parse(ip), port));
                    }
                    else if (cd.ComType == 4 && c is SocketClientCom)
                    {
                        String ip = cd.Com.Split(',')[0];
                        int port = int.Parse(cd.Com.Split(',')[1]);
                        (c as SocketClientCom).SetServerIp(new IPEndPoint(IPAddress.Parse(ip), port));
                    }
                    #endregion

                    #region 仪器与端口连接初始化
                    // Ports are reopened only if they were open when saved, and only when the
                    // controller has a Com.
                    if (cd.IsComOpen && c != null)
                    {
                        //多连接
                        if (cd.HasChannels)
                        {
                            // Multi-channel case: the port is opened at the first channel linked
                            // to an instrument. Once it is open, IsOpen skips the rest.
                            // InitComConn runs only when Open returns true. The cast throws, and
                            // is logged, if the controller is not a signal controller.
                            foreach (WinSignal wins in (ctrls[i] as IWinSignalCtrl).Channels)
                                if (wins.InsManage != null && !c.IsOpen)
                                {
                                  if (c.Open())
                                    ctrls[i].InitComConn(true);
                                }
                        }
                        else
                        {
                            //单连接
                            if (ctrls[i].InsManage != null)
                            {
                                // Single-connection case: the port is opened if needed, and IsOpen
                                // is checked again so a failed open skips InitComConn.
                                if (!c.IsOpen)
                                    c.Open();
                                if (c.IsOpen)
                                    ctrls[i].InitComConn(true);
                            }
                        }
                    }
                    #endregion
                }
                catch(Exception ex)
                {
                    log.Error("初始化 " + ctrls[i].Name + " 通讯连接失败,原因:" + ex.Message);
                    log.Error(ex.StackTrace);
                }
            }
        }
        /// <summary>
        /// The UC data and controller ids are flattened into two arrays. The ids keep UC order,
        /// then the order of controllers within each UC.
        /// </summary>
        public void SaveIcSsFile(String filePath, List<MyBaseUC> ctrlUCs)
        {
            List<String> ids = new List<string>();
            List<BaseUCData> datas = new List<BaseUCData>();
            foreach (MyBaseUC myUc in ctrlUCs)
            {
                datas.Add(myUc.UcData);
                foreach (IUCCtrl ctrl in myUc.Ctrls)
                    ids.Add((ctrl as MyCtrl).Id);
            }
            service.SaveIcSsFile(filePath, ids.ToArray(), datas.ToArray());
        }
        public MethodData GetDataFile(String filePath)
        {
            return service.QueryDataFile(filePath);
        }

        public String GetInstruSet(String instruId, String key)
        {
            return service.QueryInstruSet(instruId, key);
        }
        public void UpdateInstruSet(String instruId, String key, String value)
        {
            service.UpdateInstruSet(instruId, key, value);
        }
        public void SaveLanguage(int language)
        {
            service.UpdateLanguage(language);
        }

        public void AddMsgLog(WinMsgLog winMsgLog)
        {
            SelbeRo.SysConfig.LoggerManage.NewMsgLog(winMsgLog, Lang.PS("配置管理"), User.UserName);

        }

        /// <summary>
        /// Entries are queried with this.Id, which is an empty string in this class.
        /// </summary>
        public List<WinVersionUpdate> GetVersionUpdate()
        {
            List<WinVersionUpdate> ret=new List<WinVersionUpdate>();
            List<VersionUpdateData> datas = service.QueryVersionUpdate(this.Id);
            for(int i=0;i<datas.Count;i++)
                ret.Add(this.ConvertToVersionUpdate(datas[i]));
                return ret;
        }

        #endregion

        private InstruData ConvertToInstruData(MyInstru infor)
        {
            // A null input, including a failed MyInstru cast in SaveConfig, yields null, and that
            // null is added to the saved list.
            if (infor == null) return null;
            InstruData data = new InstruData();
            data.Id=infor.Id;
            data.Name = infor.Name;
            data.Image = infor.Img;
            data.Style = infor.Style;
            data.SsFile=infor.SsFile;
            return data;
        }
        private MyInstru ConvertToInstruInfor(InstruData data)
        {
            if (data == null) return null;
            MyInstru infor = new MyInstru(data.Id, data.Name);
            // Image fallback: the saved path relative to the app directory, then the INI
            // "default_instru_image", then the built-in default constant. The data object is
            // changed in place.
            if(!File.Exists(Constant.DIR_APP + "\\" + data.Image))
                {
                    data.Image=GetINIConfigValue("default_instru_image");
                    if(!File.Exists(Constant.DIR_APP + "\\" + data.Image))
                        data.Image=Constant.IMAGE_INSTRU_DEFAULT;

                }

            infor.Img = data.Image;
            
            infor.Style = data.Style;
            infor.SsFile=data.SsFile;
            return infor;
        }
        private CtrlData ConvertToCtrlData(MyCtrl infor)
        {
            if (infor == null) return null;
            // When Com is null or of another class, the code stays -1 and com stays null. On load,
            // -1 matches no branch, so nothing is restored.
            int comType = -1;
            String com = null;

            if (infor.Com is SpCom)
            {
                comType = 0;
                com = (infor.Com as SpCom).Port;
            }
            else if (infor.Com is UsbCom)
            {
                comType = 1;
                com = (infor.Com as UsbCom).CurrProduct;
            }
            else if (infor.Com is UdpCom)
            {
                comType = 2;
                IPEndPoint iep = (infor.Com as UdpCom).ServerIEP;
                // Produces the "address,port" string that InitByConfig splits back into an
                // endpoint.
                com = iep.Address + "," + iep.Port;
            }
            else if (infor.Com is TcpClientCom)
            {
                comType = 3;
                IPEndPoint iep = (infor.Com as TcpClientCom).ServerIp;
                com = iep.Address + "," + iep.Port;
            }
            else if (infor.Com is SocketClientCom)
            {
                comType = 4;
                IPEndPoint iep = (infor.Com as SocketClientCom).ServerIp;
                com = iep.Address + "," + iep.Port;
            }

            CtrlData data = new CtrlData();
            data.Id = infor.Id;
            data.ComType = comType;
            // Records whether the port is open right now, which decides whether InitByConfig
            // reopens it.
            data.IsComOpen = infor.Com != null && infor.Com.IsOpen;
            data.Com = com;
            data.InstruId = infor.InsManage != null ? infor.InsManage.Instru.Id : null;
            data.HasChannels = infor is IWinSignalCtrl;
            if (infor is IWinSignalCtrl)
            {
                // ChannelIds and ChannelInstruIds are parallel arrays indexed by channel position.
                // An unlinked channel gets null in ChannelInstruIds.
                data.ChannelIds = new string[(infor as IWinSignalCtrl).Channels.Length];
                for(int i=0;i< data.ChannelIds.Length;i++)
                {
                    data.ChannelIds[i] = (infor as IWinSignalCtrl).Channels[i].Id;
                }
                data.ChannelInstruIds= new string[(infor as IWinSignalCtrl).Channels.Length];
                for (int i = 0; i < data.ChannelInstruIds.Length; i++)
                {
                    data.ChannelInstruIds[i] = (infor as IWinSignalCtrl).Channels[i].InsManage != null ? (infor as IWinSignalCtrl).Channels[i].InsManage.Instru.Id : null;
                }
            }
            return data;
        }
        private WinVersionUpdate ConvertToVersionUpdate(VersionUpdateData versionUpdateData)
        {
            if (versionUpdateData == null) return null;
            WinVersionUpdate infor = new WinVersionUpdate();
            infor.Version=versionUpdateData.Version;
            infor.VersionNo = versionUpdateData.VersionNo;
            infor.UpdateInfo = versionUpdateData.UpdateInfo;
            infor.UpdateInfo1 = versionUpdateData.UpdateInfo1;
            
            return infor;
        }
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);


        public List<int> GetCtrlDisplay(string ctrlId)
        {
            return service.QueryCtrlDisplay(ctrlId);
        }

        public void UpdateCtrlDisplay(string ctrlId, List<int> displayNos)
        {
            service.UpdateCtrlDisplay(ctrlId, displayNos);
        }

        public List<SzIDataService.Data.ColumnData> GetColumns()
        {
            return service.QueryColumnDatas();
        }

        public void UpdateColumns(List<SzIDataService.Data.ColumnData> datas)
        {
            service.UpdateColumnDatas(datas);
        }
        public String GetINIConfigValue(String key)
        {
            return service.QueryINIConfigValue(key);
        }

        /// <summary>
        /// Two values come from the config values (version_no, publish_time) and two from the INI
        /// file (edition, language).
        /// </summary>
        public Dictionary<string, string> GetPublishInfo()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("versionNo", service.QueryConfigValue("version_no"));
            dic.Add("publishTime", service.QueryConfigValue("publish_time"));
            dic.Add("edition", service.QueryINIConfigValue("edition"));
            dic.Add("language", service.QueryINIConfigValue("language"));
            return dic;
        }
    }
}
