/*
 * Extends the base collection control by passing both constructor arguments to the base
 * constructor, then creating a component container and setting font-based scaling. Disposal
 * releases that container before the base class cleans up.
 */
using System.Windows.Forms;
using System.Drawing;
using SzIDataService;
using SzUtil;
using CyroDor;
using SzCtrlP3000.Data;
using System.Reflection;

namespace SzCtrlP3000.Win
{
    public class FCollectPbUC_P3000 : SelbeRo.CtrlPbUC.CollectPbUC
    {
        /// <summary>
        /// Logger named after the declaring type, resolved by reflection once for the class.
        /// </summary>
        static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region Member Fields
        /// <summary>
        /// アプリケーションで使用するリソースの寿命を管理します
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
    
        #region Constructors
        /// <summary>
        /// [Ctor]各コントロールの初期化
        /// </summary>
        public FCollectPbUC_P3000(SelbeRo.Ctrl.MyCtrl ctrl, SelbeRo.Manage.InstruManage insManage)
            : base(ctrl, insManage)
        {
            // This runs after the base constructor has finished.
            InitializeComponent();
        }
        #endregion

        /// <summary> 
        /// 使用中のすべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The container is created only in InitializeComponent, so it can still be null here.
            // When disposing is false, only the base cleanup runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
		#endregion
    }
}
