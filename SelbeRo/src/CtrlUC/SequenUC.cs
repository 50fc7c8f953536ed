/*
 * A panel built on MyBaseUC that, when given an id, host form and control service, creates a
 * SeqUCData from the same service and id, and offers virtual run hooks for derived panels to
 * override.
 */
using System.Windows.Forms;
using System.Reflection;
using log4net;

using SzUtil;

using SzIDataService.Service;
using SzIDataService.Data;

using SelbeRo.UserCtrls;
using SelbeRo.Ctrl;

namespace SelbeRo.CtrlUC
{
    public partial class SequenUC : MyBaseUC
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Build-in Methods

        /// <summary>
        /// This constructor leaves ucData unset; only the three-argument one creates it.
        /// </summary>
        public SequenUC()
        {
            InitializeComponent();
        }
        public SequenUC(string id, MyCtrlsForm ctrlsForm, ICtrlService ctrlService) : base(id, ctrlsForm, ctrlService)
        {
            InitializeComponent();
            // The data object uses the same ctrlService and id handed to the base constructor.
            ucData = new SeqUCData(ctrlService, id);
        }

        #endregion

        #region Virtual Methods(be inherited by sub classes)


        /// <summary>
        /// Defaults do nothing. CheckIcFile and Start report false, and Stop and Abandom ignore the
        /// mode, unless a derived panel overrides them.
        /// </summary>
        public virtual bool CheckIcFile()
        {
            return false;
        }
        /// <summary>
        /// fromExt is ignored by this default.
        /// </summary>
        public virtual bool Start(bool fromExt)
        {
            return false;
        }

        public virtual void Stop(SelbeRo.Ctrl.Sampler.StopMode mode)
        { }

        public virtual void Abandom(SelbeRo.Ctrl.Sampler.StopMode mode)
        { }
        #endregion
    }
}
