/*
 * Scan-sample control that exposes its CDF scan base class through the IWinScanSampleUC interface.
 * Most members forward straight to base methods. Saving also passes the instrument manager the
 * project method group for the saved file's folder.
 */
using System;
using System.Windows.Forms;
using CyroDor;
using System.IO;
using SelbeRo.Manage;
using SzUtil;
using log4net;
using SelbeRo.Util;
using System.Reflection;
using GalraLia;

namespace SelbeRo.UserCtrls
{
    public partial class ScanSampleUC : CDFScanUC, IWinScanSampleUC
    {
         private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public InstruManage InsManage { get; set; }

        /// <summary>
        /// Exposes the base time span only through the interface.
        /// </summary>
        TimeSpan IWinScanSampleUC.CdfTimeSpan {
            get { return base.CdfTimeSpan;  }
        }

        public ScanSampleUC()
        {
            InitializeComponent();
        }

        public void WsReaddChnlCdfs()
        {
            base.ReaddChnlCdfs();          
        }

        public void WsOpenOption()
        {
            base.OpenOption();
        }

        public void WsStart(IDtcrScan detector)
        {
            // A null detector is ignored; otherwise its name, scan condition and wave range with
            // step start the scan.
            if (detector == null)
                return;

            base.Start(detector.Name, detector.ScanCondition,
                detector.ScanBean.StartWave, detector.ScanBean.EndWave, detector.ScanBean.Step);
        }

        public void WsStop()
        {
            base.Stop();
        }

        public string WsSave(string fileFullPath)
        {
            string fullName = base.SaveFile(fileFullPath);

            string directoryPath = Path.GetDirectoryName(fullName);

            // An empty directory is passed as null; otherwise a trailing backslash is appended.
            // The update event is raised only if a handler is attached.
            WinProjectMethodGroup prMg = SysConfig.ProjectManage.GetProjectMethodGroup(this.InsManage.Project, EnumWinProjectMethodType.WS,
                                            directoryPath != "" ? directoryPath + @"\" : null);
            if (InsManage.OnUpdateMethodFile != null)
                InsManage.OnUpdateMethodFile(EnumWinProjectMethodType.WS, prMg);



            return fullName;
        }


        public void ShowSignals(float wave, float signal, string unit)
        {
            try
            {
                // Errors while adding a signal are logged by message only and not rethrown.
                base.AddSignals(wave, signal, unit);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }


        /// <summary>
        /// Supplies the base class's save path from the instrument manager, the WS method type and
        /// the given path.
        /// </summary>
        protected override CdfChromFile GetSaveWvFilePath(string fileFullPath)
        {
            return CommUtil.GetSaveFilePath(InsManage, EnumWinProjectMethodType.WS, fileFullPath, false);
        }
    }
}
