/*
 * Lists the instrument managers held by MainForm.ConfigManage and lets the user add or delete
 * them, or edit one instrument's name, style, image and the controls and channels bound to it.
 * Load fills the instrument list, the image combo and a source tree of product, control and
 * channel nodes. View or a double-click stores the chosen manager in instruManage and loads it
 * into the edit group, where the arrow buttons copy nodes between the source tree and the target
 * tree. OK validates through CheckCtrl and CheckInstruForm, rewrites the InsManage links, flags
 * affected managers with NeedInit, relabels the source tree and raises OnUpdateInstrus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using CyroDor;
using SzUtil;

// ReSharper disable StringLiteralTypo

namespace TalteDor.Config
{
    /// <summary>
    ///     仪器配置窗体类
    /// </summary>
    public partial class ConfigManageForm : Form
    {
        /// <summary>
        /// Signature of the callback this form invokes after adding, deleting or saving an
        /// instrument.
        /// </summary>
        public delegate void DelegateUpdateInstrus();

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// A subscriber can use this to refresh its own instrument display after changes made here.
        /// </summary>
        public DelegateUpdateInstrus OnUpdateInstrus;

        /// <summary>
        /// Instrument currently shown in the edit group, set by View or a double-click and read by
        /// OK, BackAll and delete.
        /// </summary>
        private IWinInstruManage instruManage;

        public ConfigManageForm()
        {
            InitializeComponent();

            // The window icon is read from the file named by the app_ico INI setting under the
            // icon directory, with IMAGE_ICON_VI as the second argument to Util.ConvertParseValue;
            // the resulting path is loaded as a bitmap and converted to an icon handle.
            var ico = MainForm.ConfigManage.GetINIConfigValue("app_ico");
            var file = (string) Util.ConvertParseValue(Constant.FILE_DIR_ICON + ico, Constant.IMAGE_ICON_VI, typeof(string));
            Icon = Icon.FromHandle(new Bitmap(file).GetHicon());
            
            //ImageList小仪器图片
            imageList = new ImageList();            
            // List rows refer to the picture by the key "Instru", which is added to this list in
            // the Load handler.
            lvInstru.SmallImageList = imageList;

            // The title carries the logged-in user's name; that user is cleared when the form
            // closes.
            Text = Lang.PS("仪器配置") + "(" + MainForm.ConfigManage.User.UserName + ")";
            lbImage.Text = Lang.PS("图片");
            lbName.Text = Lang.PS("名称");
            lbStyle.Text = Lang.PS("类型");
            btnAdd.Text = Lang.PS("添加");
            btnDelete.Text = Lang.PS("删除");
            btnOk.Text = Lang.PS("确定");
            btnView.Text = Lang.PS("查看");
            btnClose.Text = Lang.PS("关闭");
            btnRefresh.Text = Lang.PS("刷新");
            btnImage.Text = Lang.PS("自定义");
            gbInstru.Text = Lang.PS("仪器");
            clmInstru.Text = Lang.PS("仪器");
            clmStatus.Text = Lang.PS("状态");
            clmStyle.Text = Lang.PS("类型");
        }

        /// <summary>
        /// Refresh calls this again, so the list, the image combo and both trees' sources are
        /// cleared before they are refilled from MainForm.ConfigManage.
        /// </summary>
        private void ConfigManageForm_Load(object sender, EventArgs e)
        {
            imageList.Images.Add("Instru", Image.FromFile(Constant.IMAGE_ICON_INSTRU));

            var sandInstur = MainForm.ConfigManage.InstruManages;
            lvInstru.Items.Clear();
            for (var i = 0; i < sandInstur.Count; i++)
            {
                var ins = sandInstur[i].Instru;

                var item = new ListViewItem();
                item.ImageKey = "Instru";
                item.Text = ins.Name;
                // Style 0 is shown as LC and any other value as GC, the same order as the cbStyle
                // items, so Style doubles as the combo index in LoadInstru.
                item.SubItems.Add(ins.Style == 0 ? "LC" : "GC");
                item.SubItems.Add(sandInstur[i].StatusValue);

                // The row's Tag holds the manager itself; delete, View and OK locate the
                // instrument through it by reference.
                item.Tag = sandInstur[i];
                lvInstru.Items.Add(item);
            }

            //仪器图片
            cbImage.Items.Clear();
            // Only .jpeg, .jpg, .png and .gif files are offered, compared in lower case; the combo
            // stores bare file names that are joined back to FILE_DIR_INS when used.
            var imgs = Directory.GetFiles(Constant.FILE_DIR_INS);
            foreach (var img in imgs)
            {
                var fileInfo = new FileInfo(img);
                var imgExe = fileInfo.Extension.ToLower();
                if (imgExe.Equals(".jpeg") || imgExe.Equals(".jpg") || imgExe.Equals(".png") || imgExe.Equals(".gif"))
                    cbImage.Items.Add(Path.GetFileName(img));
            }

            // The list was just rebuilt with no selection, so Delete starts disabled.
            btnDelete.Enabled = lvInstru.SelectedItems.Count > 0;

            // Nodes are keyed by product name, control Id or channel Id; btnTo,
            // tvSource_AfterSelect and btnOk find nodes through these keys.
            tvSource.Nodes.Clear();
            var prodvs = new List<string>();
            foreach (var ctrl in MainForm.ConfigManage.Ctrls)
            {
                TreeNode node = null;
                // prodvs records products that already have a node, so controls sharing a product
                // go under one node; for example controls A and B with product X give a single X
                // node with two children.
                if (prodvs.Contains(ctrl.Product))
                {
                    node = tvSource.Nodes.Find(ctrl.Product, false)[0];
                }
                else
                {
                    prodvs.Add(ctrl.Product);
                    node = tvSource.Nodes.Add(ctrl.Product, ctrl.Product);
                    log.Debug(node.Text + ":" + node.Name);
                }

                if (ctrl is IWinSignalCtrl)
                {
                    var ctrlEx = ctrl as IWinSignalCtrl;
                    // A signal control's node shows its plain name while each channel shows its
                    // own binding, e.g. channel Ch1 bound to instrument Inst1 reads "Ch1-Inst1".
                    var ctrlNode = node.Nodes.Add(ctrl.Id, ctrl.Name);
                    ctrlNode.Tag = ctrlEx;
                    for (var j = 0; j < ctrlEx.Channels.Length; j++)
                    {
                        var chanNode = ctrlNode.Nodes.Add(ctrlEx.Channels[j].Id,
                            ctrlEx.Channels[j].Name + (ctrlEx.Channels[j].InsManage != null
                                ? "-" + ctrlEx.Channels[j].InsManage.Instru.Name
                                : ""));
                        chanNode.Tag = ctrlEx.Channels[j];
                        log.Debug(chanNode.Text + ":" + chanNode.Name);
                    }
                }
                else
                {
                    // Non-signal controls show the bound instrument after a dash, or only their
                    // name when unbound.
                    var ctrlNode = node.Nodes.Add(ctrl.Id,
                        ctrl.Name + (ctrl.InsManage != null ? "-" + ctrl.InsManage.Instru.Name : ""));
                    ctrlNode.Tag = ctrl;
                    log.Debug(ctrlNode.Text + ":" + ctrlNode.Name);
                }

                node.Expand();
            }

            // The edit group stays disabled until View or a double-click loads an instrument.
            gbInstru.Enabled = false;
        }

        /// <summary>
        /// Closing the window logs an operation entry with the user's name and then clears the
        /// user.
        /// </summary>
        private void ConfigManageForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            MainForm.ConfigManage.AddMsgLog(new WinMsgLog(WinMsgLog.MsgType.OPE, Lang.PS("无"),
                Lang.PS("用户[{0}]退出", MainForm.ConfigManage.User.UserName)));
            MainForm.ConfigManage.User = null;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The new manager gets a localized default name; its row is appended directly instead
            // of reloading the whole list.
            var sandInstru = MainForm.ConfigManage.AddInstruManage(Lang.PS("仪器"));

            if (OnUpdateInstrus != null) OnUpdateInstrus();

            //列表仪器
            var item = new ListViewItem();
            item.ImageKey = "Instru";
            item.Text = sandInstru.Instru.Name;
            item.SubItems.Add(sandInstru.Instru.Style == 0 ? "LC" : "GC");
            item.SubItems.Add(sandInstru.StatusValue);
            item.Tag = sandInstru;
            lvInstru.Items.Add(item);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // ReSharper disable once RedundantTypeArgumentsOfMethod
            try
            {
                // Every selected instrument is checked before anything is removed, so one that is
                // sampling, has its window open or is connected throws and aborts the whole
                // deletion.
                for (var i = 0; i < lvInstru.SelectedItems.Count; i++)
                {
                    //清除仪器窗口
                    CheckInstruForm(lvInstru.SelectedItems[i].Tag as IWinInstruManage);
                }

                // Index 0 is read each pass because removing the row also drops it from
                // SelectedItems, which ends the loop.
                while (lvInstru.SelectedItems.Count > 0)
                {
                    var manage = lvInstru.SelectedItems[0].Tag as IWinInstruManage;
                    // The manager's controls are unbound so their source tree labels no longer
                    // name the deleted instrument.
                    foreach (var ctrl in manage.Ctrls) ctrl.InsManage = null;

                    // If the deleted instrument is the one being edited, the edit group is cleared
                    // and disabled.
                    if (instruManage == manage) LoadInstru(null);

                    MainForm.ConfigManage.DeleteInstruManage(manage);
                    lvInstru.Items.Remove(lvInstru.SelectedItems[0]);
                }

                // Relabels the source nodes from the updated links instead of rebuilding the tree.
                UpdateTvSource();

                // No selected rows remain after removal, so Delete is disabled until a new
                // selection.
                btnDelete.Enabled = false;

                OnUpdateInstrus();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Reruns the full load; the handler does not read its sender or arguments.
            ConfigManageForm_Load(null, null);
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                // View needs exactly one selected row; the thrown message is shown by the catch
                // block.
                if (lvInstru.SelectedItems.Count != 1) throw new Exception(Lang.PS("请选择一项"));

                instruManage = (IWinInstruManage) lvInstru.SelectedItems[0].Tag;

                LoadInstru(instruManage);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void lvInstru_DoubleClick(object sender, EventArgs e)
        {
            // Loads the first selected row like View, without the single-selection check.
            instruManage = (IWinInstruManage) lvInstru.SelectedItems[0].Tag;

            LoadInstru(instruManage);
        }

        private void lvInstru_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvInstru.SelectedItems.Count > 0)
            {
                var instru = (lvInstru.SelectedItems[0].Tag as WinInstru);
                // Delete is enabled only while more than one instrument exists, so the last
                // remaining instrument cannot be deleted through a selection.
                btnDelete.Enabled = lvInstru.Items.Count > 1;
            }
        }

        //仪器图片显示
        private void cbImage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chosen picture is shown and its path, with the startup path removed, is kept in
            // pbImg.Tag; OK saves that Tag as Instru.Img, and a null Tag instead marks a custom
            // image picked by btnImage.
            var img = Constant.FILE_DIR_INS + cbImage.SelectedItem;
            if (File.Exists(Constant.FILE_DIR_INS + cbImage.SelectedItem))
            {
                pbImg.Image = new Bitmap(img);
                pbImg.Tag = img.Replace(Application.StartupPath, "");
            }
        }

        //添加所有控件
        private void btnToAll_Click(object sender, EventArgs e)
        {
            // ReSharper disable once RedundantTypeArgumentsOfMethod
            try
            {
                // Replaces the target tree with clones of every source product node, children and
                // Tags included, so OK then binds all controls to the edited instrument.
                tvTarget.Nodes.Clear();
                foreach (TreeNode node in tvSource.Nodes)
                {
                    var newNode = (TreeNode) node.Clone();
                    // Only second-level control labels are reset to the plain name; channel labels
                    // keep whatever suffix they had.
                    for (var i = 0; i < newNode.Nodes.Count; i++)
                        newNode.Nodes[i].Text = (newNode.Nodes[i].Tag as WinCtrl).Name;

                    tvTarget.Nodes.Add(newNode);
                }
                tvTarget.ExpandAll();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        //添加
        private void btnTo_Click(object sender, EventArgs e)
        {
            // ReSharper disable once RedundantTypeArgumentsOfMethod
            try
            {
                // Disabled at once so the same node cannot be copied twice; tvSource_AfterSelect
                // re-enables it only for a key absent from the target.
                btnTo.Enabled = false;
                var node = tvSource.SelectedNode;
                TreeNode nodeParent = null;
                TreeNode nodeParentNew = null;
                // Climbs from the selected node toward the root, wrapping the copy in an emptied
                // clone of each ancestor missing from the target, until an ancestor already in the
                // target is found. Example: channel C of control K under product P, with only P in
                // the target: K is missing, so the copy becomes K'(C); P is found, so K' is added
                // under it.
                var nodeTo = (TreeNode) node.Clone();
                do
                {
                    nodeParent = node.Parent;
                    // A root node has no parent, so an empty result ends the climb.
                    var finds = nodeParent == null ? new TreeNode[] { } : tvTarget.Nodes.Find(nodeParent.Name, true);
                    nodeParentNew = nodeParent != null && finds.Length != 0 ? finds[0] : null;
                    if (nodeParentNew == null && nodeParent != null)
                    {
                        var newParent = (TreeNode) nodeParent.Clone();
                        newParent.Nodes.Clear();
                        newParent.Nodes.Add(nodeTo);

                        nodeTo = newParent;
                    }

                    node = nodeParent;
                } while (nodeParent != null && nodeParentNew == null);

                // A null match means the climb reached the root without finding an ancestor, so
                // the rebuilt branch becomes a new root.
                if (nodeParentNew == null)
                    tvTarget.Nodes.Add(nodeTo);
                else
                    nodeParentNew.Nodes.Add(nodeTo);

                nodeTo.ExpandAll();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // ReSharper disable once RedundantTypeArgumentsOfMethod
            try
            {
                // Removes the selected node, then any ancestor left childless: removing a
                // control's only channel also removes that control, and the product node too if it
                // held nothing else.
                var node = tvTarget.SelectedNode;
                var nodeParent = node.Parent;
                node.Remove();
                while (nodeParent != null && nodeParent.Nodes.Count == 0)
                {
                    var nodeGrandParent = nodeParent.Parent;
                    nodeParent.Remove();
                    nodeParent = nodeGrandParent;
                }

                // The selection is gone, so Back is disabled and the target selection reset.
                btnBack.Enabled = false;
                tvTarget.SelectedNode = null;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnBackAll_Click(object sender, EventArgs e)
        {
            // ReSharper disable once RedundantTypeArgumentsOfMethod
            try
            {
                foreach (TreeNode node in tvSource.Nodes)
                {
                    var newNode = (TreeNode) node.Clone();
                    for (var i = 0; i < newNode.Nodes.Count; i++)
                        if ((newNode.Nodes[i].Tag as WinCtrl).InsManage == instruManage)
                            newNode.Nodes[i].Text = (newNode.Nodes[i].Tag as WinCtrl).Name;
                }

                // Emptying the target tree is what drops every binding; OK then unbinds all
                // controls and channels from the edited instrument.
                tvTarget.Nodes.Clear();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        //控件选择
        private void tvSource_AfterSelect(object sender, TreeViewEventArgs e)
        {
            var manage = e.Node.Tag is WinCtrl
                ? ((WinCtrl) e.Node.Tag).InsManage
                : (e.Node.Tag is WinSignal ? ((WinSignal) e.Node.Tag).InsManage : null);
            // To is enabled only if no node with the same key is already in the target, which
            // keeps duplicates out; keys are product names or control and channel Ids.
            btnTo.Enabled =  tvTarget.Nodes.Find(e.Node.Name, true).Length == 0;
            btnBack.Enabled = false;
        }

        private void tvTarget_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only one move direction is active at a time: a target selection enables Back and
            // disables To.
            btnBack.Enabled = tvTarget.SelectedNode != null;
            btnTo.Enabled = false;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Collects the second-level control nodes of the target tree and their controls;
                // product nodes are not included.
                var ctrls = new List<WinCtrl>();
                var nodes = new List<TreeNode>();
                foreach (TreeNode mnode in tvTarget.Nodes)
                    foreach (TreeNode node in mnode.Nodes)
                    {
                        nodes.Add(node);
                        ctrls.Add(node.Tag as WinCtrl);
                    }

                //检查是否需要重新初始化，仪器控件是否被更改
                var needInit = false;
                // Reinitialisation is needed when the control count changed, when a current
                // control is missing from the target, or when a signal control's channel nodes
                // differ from its bound channels. Example: bound to K1 and K2, target holds K1 and
                // K3; the counts match but K2 is not found, so needInit is true.
                if (nodes.Count != instruManage.Ctrls.Count)
                {
                    needInit = true;
                }
                else
                {
                    foreach (var ctrl in instruManage.Ctrls)
                    {
                        //删除了控件
                        if (nodes.Count(u => u.Tag == ctrl) == 0)
                        {
                            needInit = true;
                            break;
                        }

                        if (ctrl is IWinSignalCtrl)
                        {
                            var ctrlNode = nodes.Find(u => u.Tag == ctrl);
                            // Compares the channel nodes under the control with how many of its
                            // channels are bound now, e.g. two nodes against one bound channel
                            // needs reinitialisation.
                            if (ctrlNode.Nodes.Count !=
                                (ctrl as IWinSignalCtrl).Channels.Count(u => u.InsManage == instruManage))
                            {
                                needInit = true;
                                break;
                            }

                            for (var i = 0; i < ctrlNode.Nodes.Count; i++)
                                if ((ctrlNode.Nodes[i].Tag as WinSignal).InsManage != instruManage)
                                {
                                    needInit = true;
                                    break;
                                }
                        }
                    }
                }

                if (needInit)
                {
                    // Both the old and the new control sets must pass CheckCtrl; nothing has been
                    // changed yet, so a throw here leaves every binding untouched.
                    CheckCtrl(instruManage.Ctrls); //原控件
                    CheckCtrl(ctrls); //修改后的控件
                }

                // The edited instrument itself must not be sampling, have its window open or be
                // connected.
                CheckInstruForm(instruManage);

                // A null Tag means a custom image from btnImage: it is copied into
                // USER_FILE_DIR_INS under a new GUID name with the original extension, retrying
                // until the name is unused, and the path without the startup part becomes the Tag.
                if (pbImg.Tag == null)
                {
                    var pbImgNew = openImageDlg.FileName;
                    if (!File.Exists(pbImgNew)) throw new Exception(Lang.PS("请选择文件"));

                    if (!Directory.Exists(Constant.USER_FILE_DIR_INS)) Directory.CreateDirectory(Constant.USER_FILE_DIR_INS);
                    var newFile = Constant.USER_FILE_DIR_INS + Guid.NewGuid() + Path.GetExtension(pbImgNew);
                    while (File.Exists(newFile))
                        newFile = Constant.USER_FILE_DIR_INS + Guid.NewGuid() + Path.GetExtension(pbImgNew);

                    File.Copy(pbImgNew, newFile);
                    pbImg.Tag = newFile.Replace(Application.StartupPath, "");
                }

                var img = (string) pbImg.Tag;
                var name = tbName.Text.Trim();
                // The name must be non-empty after trimming whitespace.
                if (name == string.Empty) throw new Exception(Lang.PS("仪器名不能为空"));

                instruManage.Instru.Img = img;
                instruManage.Instru.Name = name;
                // The combo index is stored as Style: 0 for LC, 1 for GC.
                instruManage.Instru.Style = cbStyle.SelectedIndex;

                //更改仪器列表
                for (var i = 0; i < lvInstru.Items.Count; i++)
                    if (lvInstru.Items[i].Tag as IWinInstruManage == instruManage)
                    {
                        lvInstru.Items[i].Text = instruManage.Instru.Name;
                        lvInstru.Items[i].SubItems[1].Text = instruManage.Instru.Style == 0 ? "LC" : "GC";
                    }

                if (needInit) instruManage.NeedInit = true;

                //原控件关联
                foreach (var ctrl in ctrls)
                {
                    //原控件是检测器
                    if (ctrl is IWinSignalCtrl)
                    {
                        // Looks up the control's node by its Id anywhere in the target and takes
                        // the first match.
                        var ctrlNode = tvTarget.Nodes.Find(ctrl.Id, true)[0];
                        for (var i = 0; i < ctrlNode.Nodes.Count; i++)
                        {
                            var instruNew = (ctrlNode.Nodes[i].Tag as WinSignal).InsManage;
                            if (instruNew != null && instruNew.NeedInit == false && instruNew != instruManage)
                                instruNew.NeedInit = true;
                        }
                    }
                    else
                    {
                        var instruNew = ctrl.InsManage;
                        if (instruNew != null && instruNew.NeedInit == false && instruNew != instruManage)
                            instruNew.NeedInit = true;
                    }
                }

                //目标控件清空关联
                foreach (var ctrl in MainForm.ConfigManage.Ctrls)
                    if (ctrl is IWinSignalCtrl)
                    {
                        foreach (var signal in (ctrl as IWinSignalCtrl).Channels)
                            if (signal.InsManage == instruManage)
                                signal.InsManage = null;
                    }
                    else if (ctrl.InsManage == instruManage)
                        ctrl.InsManage = null;

                //更改关联
                foreach (var node in tvTarget.Nodes)
                    foreach (var child in (node as TreeNode).Nodes)
                        if ((child as TreeNode).Tag is IWinSignalCtrl)
                        {
                            ((child as TreeNode).Tag as WinCtrl).InsManage = instruManage;
                            foreach (var channel in (child as TreeNode).Nodes)
                                ((channel as TreeNode).Tag as WinSignal).InsManage = instruManage;
                        }
                        else if ((child as TreeNode).Tag is WinCtrl)
                            ((child as TreeNode).Tag as WinCtrl).InsManage = instruManage;

                // Called once all links are rewritten, so it sees the final bindings.
                MainForm.ConfigManage.UpdateInstruManagesCtrls();

                // Relabels the source tree with the new instrument names.
                UpdateTvSource();

                OnUpdateInstrus();
                instruManage.ClearCurrCtrlsForm();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
                // On any failure the edit group is reloaded from the instrument, so the form shows
                // its current state instead of the rejected edits.
                LoadInstru(instruManage);
            }
        }

        /// <summary>
        /// Throws at the first control that is sampling or connected, or that would be a second
        /// sampler or second signal control in the list. Example: a list holding D1 and D2, both
        /// signal controls, throws at D2 naming both. Each control's current instrument must also
        /// pass CheckInstruForm.
        /// </summary>
        private void CheckCtrl(List<WinCtrl> ctrls)
        {
            WinCtrl samplerCtrl = null;
            WinCtrl signalCtrl = null;
            for (var i = 0; i < ctrls.Count; i++)
            {
                //原控件
                if (ctrls[i].IsSampling)
                    throw new Exception(Lang.PS("{0} 正在采集,不能修改", ctrls[i].Name));

                if (ctrls[i].IsConnect)
                    throw new Exception(Lang.PS("{0} 已连接,不能修改", ctrls[i].Name));

                if (ctrls[i] is IWinSamplerCtrl)
                {
                    if (samplerCtrl != null)
                        throw new Exception(Lang.PS("已配置[{0}],不能再配置[{1}]", samplerCtrl.Name,
                            ctrls[i].Name));

                    samplerCtrl = ctrls[i];
                }

                if (ctrls[i] is IWinSignalCtrl)
                {
                    if (signalCtrl != null)
                        throw new Exception(Lang.PS("已配置[{0}],不能再配置[{1}]", signalCtrl.Name,
                            ctrls[i].Name));

                    signalCtrl = ctrls[i];
                }

                // Resolves the control's current instrument by reference in the manager list; an
                // unbound control yields null, which CheckInstruForm accepts.
                var instruTemp =
                    // ReSharper disable once PossibleUnintendedReferenceComparison
                    MainForm.ConfigManage.InstruManages.Find(u => u == ctrls[i].InsManage);
                log.Debug("Check: ctrlName=" + ctrls[i].Name + " instru=" +
                          (instruTemp != null && instruTemp.Instru != null
                              ? instruTemp.Instru.Name
                              : ""));
                CheckInstruForm(instruTemp);
            }
        }

        /// <summary>
        ///     检查仪器窗体是否可编辑
        /// </summary>
        /// <param name="instruManage"></param>
        private void CheckInstruForm(IWinInstruManage instruManage)
        {
            // No instrument means nothing to check; otherwise the order is sampling, then open
            // window, then connection, each throwing so callers abort.
            if (instruManage == null) return;

            if (instruManage.IsSampling)
                throw new Exception(Lang.PS("{0} 正在采集,不能修改", instruManage.Instru.Name));

            if (instruManage.IsInstruFormOpen)
                throw new Exception(Lang.PS("请先关闭仪器窗口 {0}", instruManage.Instru.Name));

            if (instruManage.Status == WinInstruStatus.Connect)
                throw new Exception(Lang.PS("请先断开仪器"));
        }

        private void UpdateTvSource()
        {
            // Relabels existing nodes in the same format as Load without rebuilding: a signal
            // control's channels show their binding, other controls show their own.
            foreach (TreeNode node in tvSource.Nodes)
            foreach (TreeNode child in node.Nodes)
            {
                var ctrl = child.Tag as WinCtrl;
                if (ctrl is IWinSignalCtrl)
                    foreach (TreeNode channel in child.Nodes)
                    {
                        var signal = channel.Tag as WinSignal;
                        channel.Text = signal.Name + (signal.InsManage != null
                                           ? "-" + signal.InsManage.Instru.Name
                                           : "");
                    }
                else
                    child.Text = ctrl.Name +
                                    (ctrl.InsManage != null ? "-" + ctrl.InsManage.Instru.Name : "");
            }

            // The selection is cleared after relabeling.
            tvSource.SelectedNode = null;
        }

        //显示仪器
        private void LoadInstru(IWinInstruManage instruManage)
        {
            try
            {
                // Null clears the fields and the target tree and disables the edit group, which is
                // how a deleted instrument is unloaded.
                if (instruManage == null)
                {
                    tbName.Text = null;
                    pbImg.ImageLocation = null;
                    cbStyle.SelectedIndex = 0;
                    tvTarget.Nodes.Clear();
                    gbInstru.Enabled = false;
                }
                else
                {
                    var instru = instruManage.Instru;
                    gbInstru.Enabled = true;
                    cbStyle.SelectedIndex = instru.Style;
                    tbName.Text = instru.Name;
                    // Instru.Img is stored without the startup path, so it is prefixed again here.
                    var imgFile = Application.StartupPath + instru.Img;
                    // The combo is synced only for images under the built-in directory; an
                    // unlisted file name selects the first entry, and changing the selection runs
                    // cbImage_SelectedIndexChanged, which sets the picture and its Tag.
                    if (cbImage.Items.Count > 0 && imgFile.StartsWith(Constant.FILE_DIR_INS))
                        cbImage.SelectedItem = cbImage.Items.Contains(Path.GetFileName(imgFile))
                            ? Path.GetFileName(imgFile)
                            : cbImage.Items[0];

                    // A missing image file falls back to the first picture in the combo.
                    if (File.Exists(imgFile))
                        pbImg.ImageLocation = imgFile;
                    else
                    {
                        pbImg.ImageLocation = Constant.FILE_DIR_INS + cbImage.Items[0];
                        cbImage.SelectedIndex = 0;
                    }

                    // The Tag takes the displayed path without the startup part, so OK saves the
                    // same image unless the user picks another.
                    pbImg.Tag = pbImg.ImageLocation.Replace(Application.StartupPath, "");

                    tvTarget.Nodes.Clear();
                    // Rebuilds the target tree from the current links: a signal control is
                    // included if any channel is bound to this instrument and only those channels
                    // are added beneath it; other controls are included when their InsManage
                    // matches.
                    foreach (var ctrl in MainForm.ConfigManage.Ctrls)
                    {
                        if (ctrl is IWinSignalCtrl)
                        {
                            var find = false;
                            for (var i = 0; i < (ctrl as IWinSignalCtrl).Channels.Length; i++)
                                if ((ctrl as IWinSignalCtrl).Channels[i].InsManage == instruManage)
                                {
                                    find = true;
                                    break;
                                }

                            if (!find) continue;
                        }
                        else
                        {
                            if (ctrl.InsManage != instruManage) continue;
                        }

                        log.Debug(ctrl.Name + ":" +
                                  (ctrl.InsManage != null ? ctrl.InsManage.Instru.Name : ""));

                        TreeNode ctrlNode = null;
                        // The product node is created on first use and found by its key for later
                        // controls of the same product.
                        var nodes = tvTarget.Nodes.Find(ctrl.Product, true);
                        if (nodes.Length != 0) ctrlNode = nodes[0].Nodes.Add(ctrl.Id.ToString(), ctrl.Name);
                        else
                        {
                            var prodNode = tvTarget.Nodes.Add(ctrl.Product, ctrl.Product);
                            ctrlNode = prodNode.Nodes.Add(ctrl.Id.ToString(), ctrl.Name);
                        }

                        ctrlNode.Tag = ctrl;

                        if (ctrl is IWinSignalCtrl)
                            for (var i = 0; i < (ctrl as IWinSignalCtrl).Channels.Length; i++)
                                if ((ctrl as IWinSignalCtrl).Channels[i].InsManage == instruManage)
                                {
                                    var node = ctrlNode.Nodes.Add((ctrl as IWinSignalCtrl).Channels[i].Id,
                                        (ctrl as IWinSignalCtrl).Channels[i].Name);
                                    node.Tag = (ctrl as IWinSignalCtrl).Channels[i];
                                }
                    }

                    tvTarget.ExpandAll();
                }

                // Both selections are cleared and both move buttons disabled, so the user must
                // select a node again before moving it.
                tvTarget.SelectedNode =tvSource.SelectedNode = null;               
                btnTo.Enabled =  btnBack.Enabled = false; 
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }


        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnImage_Click(object sender, EventArgs e)
        {
            // ReSharper disable once RedundantTypeArgumentsOfMethod
            try
            {
                // ReSharper disable once LocalizableElement
                openImageDlg.Filter = Lang.PS("图片文件") + "(*.jpg;*.png;*.gif)|*.jpg;*.png;*.gif";
                // The file is only previewed here; a null Tag tells OK to copy the dialog's file
                // into the user image directory.
                if (openImageDlg.ShowDialog() == DialogResult.OK)
                {
                    pbImg.Image = new Bitmap(openImageDlg.FileName);
                    pbImg.Tag = null;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                log.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }
    }
}
