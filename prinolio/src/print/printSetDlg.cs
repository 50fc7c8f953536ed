/*
 * Runs a modal Windows Forms dialog that edits a printset's page options and report-section
 * options across four tabs, and can start, open and save such settings as .sty files.
 * ShowDialog(ref file, prtset) copies prtset into the controls through refresh(true, ...), shows
 * the form, and on OK copies the controls back into that same prtset with refresh(false, ...). The
 * New, Open, Save and Save as buttons work on fresh printset objects, so the caller's object
 * changes only when the user confirms. The text of lbFullPath is the current file path and is what
 * ShowDialog hands back through file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace prinolio.print
{
    public class printSetDlg : Form
    {
        #region 窗体设计程序
        /// <summary>
        /// The designer container is released only on managed disposal; the null check covers a
        /// form whose container was never created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// btnOK and btnCancel carry DialogResult values, so clicking either closes the modal form
        /// with that result for ShowDialog to test. The five file and printer buttons all route to
        /// buttons_Click. KeyPreview lets the form's KeyDown see Escape before the focused control
        /// does. The captions set here are overwritten by refreshLanguage on Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpPage = new System.Windows.Forms.TabPage();
            this.page_set1 = new page_set();
            this.tpChromatograph = new System.Windows.Forms.TabPage();
            this.cbChmAttrib = new System.Windows.Forms.CheckBox();
            this.gbChmDisLg = new System.Windows.Forms.GroupBox();
            this.rbChmDisCurrent = new System.Windows.Forms.RadioButton();
            this.rbChmDis2nd = new System.Windows.Forms.RadioButton();
            this.rbChmDis1st = new System.Windows.Forms.RadioButton();
            this.cbChmPerform = new System.Windows.Forms.CheckBox();
            this.tbChmTitleEx = new System.Windows.Forms.TextBox();
            this.lbChmTitleEx = new System.Windows.Forms.Label();
            this.cbChmIC = new System.Windows.Forms.CheckBox();
            this.cbChmMethod = new System.Windows.Forms.CheckBox();
            this.cbChmResult = new System.Windows.Forms.CheckBox();
            this.cbChmGraph = new System.Windows.Forms.CheckBox();
            this.tpOthers = new System.Windows.Forms.TabPage();
            this.gbCombRlt = new System.Windows.Forms.GroupBox();
            this.tbCombTitle = new System.Windows.Forms.TextBox();
            this.lbCombTitle = new System.Windows.Forms.Label();
            this.cbCombGraph = new System.Windows.Forms.CheckBox();
            this.gbSpectrum = new System.Windows.Forms.GroupBox();
            this.tbSpecTitle = new System.Windows.Forms.TextBox();
            this.lbSpecTitle = new System.Windows.Forms.Label();
            this.rbSpecSplitGraph = new System.Windows.Forms.RadioButton();
            this.rbSpecCombGraph = new System.Windows.Forms.RadioButton();
            this.gbSmyTitle = new System.Windows.Forms.GroupBox();
            this.tbSmyTitle = new System.Windows.Forms.TextBox();
            this.lbSmyTitle = new System.Windows.Forms.Label();
            this.cbSmyGraph = new System.Windows.Forms.CheckBox();
            this.tbSstTitle = new System.Windows.Forms.TextBox();
            this.lbSstTitle = new System.Windows.Forms.Label();
            this.tpCalibrate = new System.Windows.Forms.TabPage();
            this.tbTitle = new System.Windows.Forms.TextBox();
            this.lbTitle = new System.Windows.Forms.Label();
            this.gbCompound = new System.Windows.Forms.GroupBox();
            this.cbCaliLevel = new System.Windows.Forms.CheckBox();
            this.cbGraph = new System.Windows.Forms.CheckBox();
            this.cbEquation = new System.Windows.Forms.CheckBox();
            this.cbAttribute = new System.Windows.Forms.CheckBox();
            this.cbCmpdList = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lbFullPath = new System.Windows.Forms.Label();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSaveas = new System.Windows.Forms.Button();
            this.btnPrinter_ = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tpPage.SuspendLayout();
            this.tpChromatograph.SuspendLayout();
            this.gbChmDisLg.SuspendLayout();
            this.tpOthers.SuspendLayout();
            this.gbCombRlt.SuspendLayout();
            this.gbSpectrum.SuspendLayout();
            this.gbSmyTitle.SuspendLayout();
            this.tpCalibrate.SuspendLayout();
            this.gbCompound.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpPage);
            this.tabControl1.Controls.Add(this.tpChromatograph);
            this.tabControl1.Controls.Add(this.tpOthers);
            this.tabControl1.Controls.Add(this.tpCalibrate);
            this.tabControl1.Location = new System.Drawing.Point(7, 37);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(471, 302);
            this.tabControl1.TabIndex = 0;
            // 
            // tpPage
            // 
            this.tpPage.Controls.Add(this.page_set1);
            this.tpPage.Location = new System.Drawing.Point(4, 23);
            this.tpPage.Name = "tpPage";
            this.tpPage.Size = new System.Drawing.Size(463, 275);
            this.tpPage.TabIndex = 0;
            this.tpPage.Text = "Page";
            this.tpPage.UseVisualStyleBackColor = true;
            // 
            // page_set1
            // 
            this.page_set1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.page_set1.Location = new System.Drawing.Point(0, 0);
            this.page_set1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.page_set1.Name = "page_set1";
            this.page_set1.Size = new System.Drawing.Size(459, 272);
            this.page_set1.TabIndex = 0;
            // 
            // tpChromatograph
            // 
            this.tpChromatograph.Controls.Add(this.cbChmAttrib);
            this.tpChromatograph.Controls.Add(this.gbChmDisLg);
            this.tpChromatograph.Controls.Add(this.cbChmPerform);
            this.tpChromatograph.Controls.Add(this.tbChmTitleEx);
            this.tpChromatograph.Controls.Add(this.lbChmTitleEx);
            this.tpChromatograph.Controls.Add(this.cbChmIC);
            this.tpChromatograph.Controls.Add(this.cbChmMethod);
            this.tpChromatograph.Controls.Add(this.cbChmResult);
            this.tpChromatograph.Controls.Add(this.cbChmGraph);
            this.tpChromatograph.Location = new System.Drawing.Point(4, 23);
            this.tpChromatograph.Name = "tpChromatograph";
            this.tpChromatograph.Padding = new System.Windows.Forms.Padding(3);
            this.tpChromatograph.Size = new System.Drawing.Size(463, 275);
            this.tpChromatograph.TabIndex = 1;
            this.tpChromatograph.Text = "Chromatograph";
            this.tpChromatograph.UseVisualStyleBackColor = true;
            // 
            // cbChmAttrib
            // 
            this.cbChmAttrib.AutoSize = true;
            this.cbChmAttrib.Location = new System.Drawing.Point(5, 58);
            this.cbChmAttrib.Name = "cbChmAttrib";
            this.cbChmAttrib.Size = new System.Drawing.Size(81, 18);
            this.cbChmAttrib.TabIndex = 0;
            this.cbChmAttrib.Text = "ChmAttrib";
            this.cbChmAttrib.UseVisualStyleBackColor = true;
            // 
            // gbChmDisLg
            // 
            this.gbChmDisLg.Controls.Add(this.rbChmDisCurrent);
            this.gbChmDisLg.Controls.Add(this.rbChmDis2nd);
            this.gbChmDisLg.Controls.Add(this.rbChmDis1st);
            this.gbChmDisLg.Location = new System.Drawing.Point(181, 34);
            this.gbChmDisLg.Name = "gbChmDisLg";
            this.gbChmDisLg.Size = new System.Drawing.Size(154, 98);
            this.gbChmDisLg.TabIndex = 1;
            this.gbChmDisLg.TabStop = false;
            this.gbChmDisLg.Text = "ChmDisLg";
            // 
            // rbChmDisCurrent
            // 
            this.rbChmDisCurrent.AutoSize = true;
            this.rbChmDisCurrent.Location = new System.Drawing.Point(6, 69);
            this.rbChmDisCurrent.Name = "rbChmDisCurrent";
            this.rbChmDisCurrent.Size = new System.Drawing.Size(105, 18);
            this.rbChmDisCurrent.TabIndex = 0;
            this.rbChmDisCurrent.TabStop = true;
            this.rbChmDisCurrent.Text = "ChmDisCurrent";
            this.rbChmDisCurrent.UseVisualStyleBackColor = true;
            // 
            // rbChmDis2nd
            // 
            this.rbChmDis2nd.AutoSize = true;
            this.rbChmDis2nd.Location = new System.Drawing.Point(6, 45);
            this.rbChmDis2nd.Name = "rbChmDis2nd";
            this.rbChmDis2nd.Size = new System.Drawing.Size(85, 18);
            this.rbChmDis2nd.TabIndex = 0;
            this.rbChmDis2nd.TabStop = true;
            this.rbChmDis2nd.Text = "ChmDis2nd";
            this.rbChmDis2nd.UseVisualStyleBackColor = true;
            // 
            // rbChmDis1st
            // 
            this.rbChmDis1st.AutoSize = true;
            this.rbChmDis1st.Location = new System.Drawing.Point(6, 21);
            this.rbChmDis1st.Name = "rbChmDis1st";
            this.rbChmDis1st.Size = new System.Drawing.Size(81, 18);
            this.rbChmDis1st.TabIndex = 0;
            this.rbChmDis1st.TabStop = true;
            this.rbChmDis1st.Text = "ChmDis1st";
            this.rbChmDis1st.UseVisualStyleBackColor = true;
            // 
            // cbChmPerform
            // 
            this.cbChmPerform.AutoSize = true;
            this.cbChmPerform.Location = new System.Drawing.Point(5, 154);
            this.cbChmPerform.Name = "cbChmPerform";
            this.cbChmPerform.Size = new System.Drawing.Size(93, 18);
            this.cbChmPerform.TabIndex = 0;
            this.cbChmPerform.Text = "ChmPerform";
            this.cbChmPerform.UseVisualStyleBackColor = true;
            // 
            // tbChmTitleEx
            // 
            this.tbChmTitleEx.Location = new System.Drawing.Point(122, 6);
            this.tbChmTitleEx.Name = "tbChmTitleEx";
            this.tbChmTitleEx.Size = new System.Drawing.Size(303, 22);
            this.tbChmTitleEx.TabIndex = 7;
            // 
            // lbChmTitleEx
            // 
            this.lbChmTitleEx.AutoSize = true;
            this.lbChmTitleEx.Location = new System.Drawing.Point(4, 9);
            this.lbChmTitleEx.Name = "lbChmTitleEx";
            this.lbChmTitleEx.Size = new System.Drawing.Size(68, 14);
            this.lbChmTitleEx.TabIndex = 6;
            this.lbChmTitleEx.Text = "ChmTitleEx";
            // 
            // cbChmIC
            // 
            this.cbChmIC.AutoSize = true;
            this.cbChmIC.Location = new System.Drawing.Point(5, 34);
            this.cbChmIC.Name = "cbChmIC";
            this.cbChmIC.Size = new System.Drawing.Size(61, 18);
            this.cbChmIC.TabIndex = 0;
            this.cbChmIC.Text = "ChmIC";
            this.cbChmIC.UseVisualStyleBackColor = true;
            // 
            // cbChmMethod
            // 
            this.cbChmMethod.AutoSize = true;
            this.cbChmMethod.Location = new System.Drawing.Point(5, 106);
            this.cbChmMethod.Name = "cbChmMethod";
            this.cbChmMethod.Size = new System.Drawing.Size(92, 18);
            this.cbChmMethod.TabIndex = 0;
            this.cbChmMethod.Text = "ChmMethod";
            this.cbChmMethod.UseVisualStyleBackColor = true;
            // 
            // cbChmResult
            // 
            this.cbChmResult.AutoSize = true;
            this.cbChmResult.Location = new System.Drawing.Point(5, 130);
            this.cbChmResult.Name = "cbChmResult";
            this.cbChmResult.Size = new System.Drawing.Size(83, 18);
            this.cbChmResult.TabIndex = 0;
            this.cbChmResult.Text = "ChmResult";
            this.cbChmResult.UseVisualStyleBackColor = true;
            // 
            // cbChmGraph
            // 
            this.cbChmGraph.AutoSize = true;
            this.cbChmGraph.Location = new System.Drawing.Point(5, 82);
            this.cbChmGraph.Name = "cbChmGraph";
            this.cbChmGraph.Size = new System.Drawing.Size(82, 18);
            this.cbChmGraph.TabIndex = 0;
            this.cbChmGraph.Text = "ChmGraph";
            this.cbChmGraph.UseVisualStyleBackColor = true;
            // 
            // tpOthers
            // 
            this.tpOthers.Controls.Add(this.gbCombRlt);
            this.tpOthers.Controls.Add(this.gbSpectrum);
            this.tpOthers.Controls.Add(this.gbSmyTitle);
            this.tpOthers.Controls.Add(this.tbSstTitle);
            this.tpOthers.Controls.Add(this.lbSstTitle);
            this.tpOthers.Location = new System.Drawing.Point(4, 23);
            this.tpOthers.Name = "tpOthers";
            this.tpOthers.Padding = new System.Windows.Forms.Padding(3);
            this.tpOthers.Size = new System.Drawing.Size(463, 275);
            this.tpOthers.TabIndex = 2;
            this.tpOthers.Text = "Others";
            this.tpOthers.UseVisualStyleBackColor = true;
            // 
            // gbCombRlt
            // 
            this.gbCombRlt.Controls.Add(this.tbCombTitle);
            this.gbCombRlt.Controls.Add(this.lbCombTitle);
            this.gbCombRlt.Controls.Add(this.cbCombGraph);
            this.gbCombRlt.Location = new System.Drawing.Point(6, 2);
            this.gbCombRlt.Name = "gbCombRlt";
            this.gbCombRlt.Size = new System.Drawing.Size(418, 65);
            this.gbCombRlt.TabIndex = 13;
            this.gbCombRlt.TabStop = false;
            this.gbCombRlt.Text = "CombRlt";
            // 
            // tbCombTitle
            // 
            this.tbCombTitle.Location = new System.Drawing.Point(69, 17);
            this.tbCombTitle.Name = "tbCombTitle";
            this.tbCombTitle.Size = new System.Drawing.Size(343, 22);
            this.tbCombTitle.TabIndex = 7;
            // 
            // lbCombTitle
            // 
            this.lbCombTitle.AutoSize = true;
            this.lbCombTitle.Location = new System.Drawing.Point(4, 21);
            this.lbCombTitle.Name = "lbCombTitle";
            this.lbCombTitle.Size = new System.Drawing.Size(62, 14);
            this.lbCombTitle.TabIndex = 6;
            this.lbCombTitle.Text = "CombTitle";
            // 
            // cbCombGraph
            // 
            this.cbCombGraph.AutoSize = true;
            this.cbCombGraph.Location = new System.Drawing.Point(73, 42);
            this.cbCombGraph.Name = "cbCombGraph";
            this.cbCombGraph.Size = new System.Drawing.Size(89, 18);
            this.cbCombGraph.TabIndex = 8;
            this.cbCombGraph.Text = "CombGraph";
            this.cbCombGraph.UseVisualStyleBackColor = true;
            // 
            // gbSpectrum
            // 
            this.gbSpectrum.Controls.Add(this.tbSpecTitle);
            this.gbSpectrum.Controls.Add(this.lbSpecTitle);
            this.gbSpectrum.Controls.Add(this.rbSpecSplitGraph);
            this.gbSpectrum.Controls.Add(this.rbSpecCombGraph);
            this.gbSpectrum.Location = new System.Drawing.Point(5, 166);
            this.gbSpectrum.Name = "gbSpectrum";
            this.gbSpectrum.Size = new System.Drawing.Size(418, 87);
            this.gbSpectrum.TabIndex = 12;
            this.gbSpectrum.TabStop = false;
            this.gbSpectrum.Text = "Spectrum";
            // 
            // tbSpecTitle
            // 
            this.tbSpecTitle.Location = new System.Drawing.Point(69, 17);
            this.tbSpecTitle.Name = "tbSpecTitle";
            this.tbSpecTitle.Size = new System.Drawing.Size(343, 22);
            this.tbSpecTitle.TabIndex = 7;
            // 
            // lbSpecTitle
            // 
            this.lbSpecTitle.AutoSize = true;
            this.lbSpecTitle.Location = new System.Drawing.Point(5, 20);
            this.lbSpecTitle.Name = "lbSpecTitle";
            this.lbSpecTitle.Size = new System.Drawing.Size(58, 14);
            this.lbSpecTitle.TabIndex = 9;
            this.lbSpecTitle.Text = "SpecTitle";
            // 
            // rbSpecSplitGraph
            // 
            this.rbSpecSplitGraph.AutoSize = true;
            this.rbSpecSplitGraph.Location = new System.Drawing.Point(73, 63);
            this.rbSpecSplitGraph.Name = "rbSpecSplitGraph";
            this.rbSpecSplitGraph.Size = new System.Drawing.Size(80, 18);
            this.rbSpecSplitGraph.TabIndex = 10;
            this.rbSpecSplitGraph.TabStop = true;
            this.rbSpecSplitGraph.Text = "SplitGraph";
            this.rbSpecSplitGraph.UseVisualStyleBackColor = true;
            // 
            // rbSpecCombGraph
            // 
            this.rbSpecCombGraph.AutoSize = true;
            this.rbSpecCombGraph.Location = new System.Drawing.Point(73, 43);
            this.rbSpecCombGraph.Name = "rbSpecCombGraph";
            this.rbSpecCombGraph.Size = new System.Drawing.Size(88, 18);
            this.rbSpecCombGraph.TabIndex = 10;
            this.rbSpecCombGraph.TabStop = true;
            this.rbSpecCombGraph.Text = "CombGraph";
            this.rbSpecCombGraph.UseVisualStyleBackColor = true;
            // 
            // gbSmyTitle
            // 
            this.gbSmyTitle.Controls.Add(this.tbSmyTitle);
            this.gbSmyTitle.Controls.Add(this.lbSmyTitle);
            this.gbSmyTitle.Controls.Add(this.cbSmyGraph);
            this.gbSmyTitle.Location = new System.Drawing.Point(6, 70);
            this.gbSmyTitle.Name = "gbSmyTitle";
            this.gbSmyTitle.Size = new System.Drawing.Size(418, 65);
            this.gbSmyTitle.TabIndex = 11;
            this.gbSmyTitle.TabStop = false;
            this.gbSmyTitle.Text = "SmyTitle";
            // 
            // tbSmyTitle
            // 
            this.tbSmyTitle.Location = new System.Drawing.Point(69, 17);
            this.tbSmyTitle.Name = "tbSmyTitle";
            this.tbSmyTitle.Size = new System.Drawing.Size(343, 22);
            this.tbSmyTitle.TabIndex = 7;
            // 
            // lbSmyTitle
            // 
            this.lbSmyTitle.AutoSize = true;
            this.lbSmyTitle.Location = new System.Drawing.Point(5, 20);
            this.lbSmyTitle.Name = "lbSmyTitle";
            this.lbSmyTitle.Size = new System.Drawing.Size(54, 14);
            this.lbSmyTitle.TabIndex = 6;
            this.lbSmyTitle.Text = "SmyTitle";
            // 
            // cbSmyGraph
            // 
            this.cbSmyGraph.AutoSize = true;
            this.cbSmyGraph.Location = new System.Drawing.Point(73, 42);
            this.cbSmyGraph.Name = "cbSmyGraph";
            this.cbSmyGraph.Size = new System.Drawing.Size(81, 18);
            this.cbSmyGraph.TabIndex = 8;
            this.cbSmyGraph.Text = "SmyGraph";
            this.cbSmyGraph.UseVisualStyleBackColor = true;
            // 
            // tbSstTitle
            // 
            this.tbSstTitle.Location = new System.Drawing.Point(117, 140);
            this.tbSstTitle.Name = "tbSstTitle";
            this.tbSstTitle.Size = new System.Drawing.Size(307, 22);
            this.tbSstTitle.TabIndex = 7;
            // 
            // lbSstTitle
            // 
            this.lbSstTitle.AutoSize = true;
            this.lbSstTitle.Location = new System.Drawing.Point(5, 143);
            this.lbSstTitle.Name = "lbSstTitle";
            this.lbSstTitle.Size = new System.Drawing.Size(48, 14);
            this.lbSstTitle.TabIndex = 6;
            this.lbSstTitle.Text = "SstTitle";
            // 
            // tpCalibrate
            // 
            this.tpCalibrate.Controls.Add(this.tbTitle);
            this.tpCalibrate.Controls.Add(this.lbTitle);
            this.tpCalibrate.Controls.Add(this.gbCompound);
            this.tpCalibrate.Controls.Add(this.cbCmpdList);
            this.tpCalibrate.Location = new System.Drawing.Point(4, 23);
            this.tpCalibrate.Name = "tpCalibrate";
            this.tpCalibrate.Padding = new System.Windows.Forms.Padding(3);
            this.tpCalibrate.Size = new System.Drawing.Size(463, 275);
            this.tpCalibrate.TabIndex = 3;
            this.tpCalibrate.Text = "Calibrate";
            this.tpCalibrate.UseVisualStyleBackColor = true;
            // 
            // tbTitle
            // 
            this.tbTitle.Location = new System.Drawing.Point(54, 12);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(375, 22);
            this.tbTitle.TabIndex = 7;
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Location = new System.Drawing.Point(10, 15);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(31, 14);
            this.lbTitle.TabIndex = 6;
            this.lbTitle.Text = "Title";
            // 
            // gbCompound
            // 
            this.gbCompound.Controls.Add(this.cbCaliLevel);
            this.gbCompound.Controls.Add(this.cbGraph);
            this.gbCompound.Controls.Add(this.cbEquation);
            this.gbCompound.Controls.Add(this.cbAttribute);
            this.gbCompound.Location = new System.Drawing.Point(10, 64);
            this.gbCompound.Name = "gbCompound";
            this.gbCompound.Size = new System.Drawing.Size(117, 120);
            this.gbCompound.TabIndex = 5;
            this.gbCompound.TabStop = false;
            this.gbCompound.Text = "Compound";
            // 
            // cbCaliLevel
            // 
            this.cbCaliLevel.AutoSize = true;
            this.cbCaliLevel.Location = new System.Drawing.Point(6, 21);
            this.cbCaliLevel.Name = "cbCaliLevel";
            this.cbCaliLevel.Size = new System.Drawing.Size(71, 18);
            this.cbCaliLevel.TabIndex = 0;
            this.cbCaliLevel.Text = "CaliLevel";
            this.cbCaliLevel.UseVisualStyleBackColor = true;
            // 
            // cbGraph
            // 
            this.cbGraph.AutoSize = true;
            this.cbGraph.Location = new System.Drawing.Point(6, 93);
            this.cbGraph.Name = "cbGraph";
            this.cbGraph.Size = new System.Drawing.Size(58, 18);
            this.cbGraph.TabIndex = 0;
            this.cbGraph.Text = "Graph";
            this.cbGraph.UseVisualStyleBackColor = true;
            // 
            // cbEquation
            // 
            this.cbEquation.AutoSize = true;
            this.cbEquation.Location = new System.Drawing.Point(6, 69);
            this.cbEquation.Name = "cbEquation";
            this.cbEquation.Size = new System.Drawing.Size(74, 18);
            this.cbEquation.TabIndex = 0;
            this.cbEquation.Text = "Equation";
            this.cbEquation.UseVisualStyleBackColor = true;
            // 
            // cbAttribute
            // 
            this.cbAttribute.AutoSize = true;
            this.cbAttribute.Location = new System.Drawing.Point(6, 45);
            this.cbAttribute.Name = "cbAttribute";
            this.cbAttribute.Size = new System.Drawing.Size(76, 18);
            this.cbAttribute.TabIndex = 0;
            this.cbAttribute.Text = "Attribute";
            this.cbAttribute.UseVisualStyleBackColor = true;
            // 
            // cbCmpdList
            // 
            this.cbCmpdList.AutoSize = true;
            this.cbCmpdList.Location = new System.Drawing.Point(10, 40);
            this.cbCmpdList.Name = "cbCmpdList";
            this.cbCmpdList.Size = new System.Drawing.Size(75, 18);
            this.cbCmpdList.TabIndex = 4;
            this.cbCmpdList.Text = "CmpdList";
            this.cbCmpdList.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(495, 232);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(495, 261);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lbFullPath
            // 
            this.lbFullPath.AutoEllipsis = true;
            this.lbFullPath.Location = new System.Drawing.Point(3, 5);
            this.lbFullPath.Name = "lbFullPath";
            this.lbFullPath.Size = new System.Drawing.Size(592, 29);
            this.lbFullPath.TabIndex = 2;
            this.lbFullPath.Text = "FullPath";
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.Location = new System.Drawing.Point(495, 55);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 3;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.buttons_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpen.Location = new System.Drawing.Point(495, 84);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 23);
            this.btnOpen.TabIndex = 3;
            this.btnOpen.Text = "Open";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.buttons_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(495, 113);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.buttons_Click);
            // 
            // btnSaveas
            // 
            this.btnSaveas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveas.Location = new System.Drawing.Point(495, 142);
            this.btnSaveas.Name = "btnSaveas";
            this.btnSaveas.Size = new System.Drawing.Size(75, 23);
            this.btnSaveas.TabIndex = 3;
            this.btnSaveas.Text = "Saveas";
            this.btnSaveas.UseVisualStyleBackColor = true;
            this.btnSaveas.Click += new System.EventHandler(this.buttons_Click);
            // 
            // btnPrinter_
            // 
            this.btnPrinter_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrinter_.Location = new System.Drawing.Point(495, 309);
            this.btnPrinter_.Name = "btnPrinter_";
            this.btnPrinter_.Size = new System.Drawing.Size(75, 23);
            this.btnPrinter_.TabIndex = 3;
            this.btnPrinter_.Text = "Printer_";
            this.btnPrinter_.UseVisualStyleBackColor = true;
            this.btnPrinter_.Click += new System.EventHandler(this.buttons_Click);
            // 
            // printSetDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(583, 346);
            this.Controls.Add(this.btnSaveas);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnPrinter_);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.lbFullPath);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "printSetDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PrintSetDlg";
            this.Load += new System.EventHandler(this.printSetDlg_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.printSetDlg_KeyDown);
            this.tabControl1.ResumeLayout(false);
            this.tpPage.ResumeLayout(false);
            this.tpChromatograph.ResumeLayout(false);
            this.tpChromatograph.PerformLayout();
            this.gbChmDisLg.ResumeLayout(false);
            this.gbChmDisLg.PerformLayout();
            this.tpOthers.ResumeLayout(false);
            this.tpOthers.PerformLayout();
            this.gbCombRlt.ResumeLayout(false);
            this.gbCombRlt.PerformLayout();
            this.gbSpectrum.ResumeLayout(false);
            this.gbSpectrum.PerformLayout();
            this.gbSmyTitle.ResumeLayout(false);
            this.gbSmyTitle.PerformLayout();
            this.tpCalibrate.ResumeLayout(false);
            this.tpCalibrate.PerformLayout();
            this.gbCompound.ResumeLayout(false);
            this.gbCompound.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private TabControl tabControl1;
        private TabPage tpPage;
        private TabPage tpChromatograph;
        private Button btnOK;
        private Button btnCancel;
        private CheckBox cbChmPerform;
        private CheckBox cbChmGraph;
        private CheckBox cbChmAttrib;
        private CheckBox cbChmResult;
        private CheckBox cbChmIC;
        private GroupBox gbChmDisLg;
        private CheckBox cbChmMethod;
        private RadioButton rbChmDisCurrent;
        private RadioButton rbChmDis2nd;
        private RadioButton rbChmDis1st;
        private TabPage tpOthers;
        private TextBox tbCombTitle;
        private Label lbCombTitle;
        private TextBox tbSstTitle;
        private Label lbSstTitle;
        private TextBox tbSmyTitle;
        private Label lbSmyTitle;
        private TextBox tbChmTitleEx;
        private Label lbChmTitleEx;
        private CheckBox cbSmyGraph;
        private RadioButton rbSpecSplitGraph;
        private RadioButton rbSpecCombGraph;
        private Label lbSpecTitle;
        private TextBox tbSpecTitle;
        private GroupBox gbSmyTitle;
        private GroupBox gbSpectrum;
        private GroupBox gbCombRlt;
        private CheckBox cbCombGraph;
        private TabPage tpCalibrate;
        private TextBox tbTitle;
        private Label lbTitle;
        private GroupBox gbCompound;
        private CheckBox cbCaliLevel;
        private CheckBox cbGraph;
        private CheckBox cbEquation;
        private CheckBox cbAttribute;
        private CheckBox cbCmpdList;
        private page_set page_set1;
        private Label lbFullPath;
        private Button btnOpen;
        private Button btnSave;
        private Button btnSaveas;
        private Button btnPrinter_;
        private Button btnNew;
        #endregion
        /// <summary>
        /// Both file dialogs are created on the first Open or Save as click and reused afterwards,
        /// so they keep their filter; InitialDirectory is reset before every use.
        /// </summary>
        private OpenFileDialog ofd;
        private SaveFileDialog sfd;
        public printSetDlg()
        {
            InitializeComponent();
        }
        private void printSetDlg_Load(object sender, EventArgs e)
        {
            refreshLanguage();
        }
        /// <summary>
        /// Closing a modal form this way makes ShowDialog return Cancel, so the caller's printset
        /// is left as it was passed in.
        /// </summary>
        private void printSetDlg_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Close();
        }
        /// <summary>
        /// Public so captions can be reapplied while the form exists. It also forwards to
        /// page_set1, which labels its own controls. The three section title labels share one text,
        /// and so do the two graph checkboxes.
        /// </summary>
        public void refreshLanguage()
        {
            this.Text = myTxt.Prinolio.PrintSetTitle;
            tpPage.Text = myTxt.Prinolio.Page;
            page_set1.RefreshLanguage();
            tpChromatograph.Text = myTxt.Prinolio.Chromatograph;
            cbChmIC.Text = myTxt.Prinolio.chmIC;
            cbChmAttrib.Text = myTxt.Prinolio.chmAttrib;
            cbChmGraph.Text = myTxt.Prinolio.chmGraph;
            cbChmMethod.Text = myTxt.Prinolio.chmMethod;
            cbChmResult.Text = myTxt.Prinolio.chmResult;
            cbChmPerform.Text = myTxt.Prinolio.chmPerform;
            gbChmDisLg.Text = myTxt.Prinolio.chmDisLg;
            rbChmDis1st.Text = myTxt.Prinolio.chmDis1st;
            rbChmDis2nd.Text = myTxt.Prinolio.chmDis2nd;
            rbChmDisCurrent.Text = myTxt.Prinolio.chmDisCurrent;
            tpOthers.Text = myTxt.Prinolio.Others;
            lbChmTitleEx.Text = myTxt.Prinolio.chmTitleEx;
            gbCombRlt.Text = myTxt.Prinolio.combRlt;
            lbSpecTitle.Text = lbCombTitle.Text = lbSmyTitle.Text = myTxt.Prinolio.Title;
            cbSmyGraph.Text = cbCombGraph.Text = myTxt.Prinolio.ShowGraph;
            gbSmyTitle.Text = myTxt.Chrom.Summary;
            lbSstTitle.Text = myTxt.Chrom.SstTitle;
            gbSpectrum.Text = myTxt.Chrom.Spectrum;
            rbSpecCombGraph.Text = myTxt.Prinolio.specCombGraph;
            rbSpecSplitGraph.Text = myTxt.Prinolio.specSplitGraph;
            tpCalibrate.Text = myTxt.Calib.Calib;
            lbTitle.Text = myTxt.Calib.Title;
            cbCmpdList.Text = myTxt.Calib.CmpdsList;
            gbCompound.Text = myTxt.Calib.Compound;
            cbCaliLevel.Text = myTxt.Calib.CalibLevels;
            cbAttribute.Text = myTxt.Calib.Attribute;
            cbEquation.Text = myTxt.Calib.Equation;
            cbGraph.Text = myTxt.Calib.Graph;

            btnNew.Text = myTxt.Prinolio.New;
            btnOpen.Text = myTxt.Prinolio.Open;
            btnSave.Text = myTxt.Prinolio.Save;
            btnSaveas.Text = myTxt.Prinolio.Saveas;
            btnOK.Text = myTxt.Prinolio.OK;
            btnCancel.Text = myTxt.Prinolio.Cancel;
            btnPrinter_.Text = myTxt.Prinolio.Printer_;
        }
        /// <summary>
        /// Copies in one direction chosen by read: true loads printset fields into the controls,
        /// false stores control state into the printset, with page_set1 handling prt_ps in both.
        /// Each field must appear in both branches, or it will not survive a load and save round
        /// trip.
        /// </summary>
        private void refresh(bool read, printset prtset)
        {
            if (read)
            {
                page_set1.Refresh(true, prtset.prt_ps);
                tbChmTitleEx.Text = prtset.prt_chmTitleEx;
                cbChmIC.Checked = prtset.prt_chmIC;
                cbChmAttrib.Checked = prtset.prt_chmAttrib;
                cbChmGraph.Checked = prtset.prt_chmGraph;
                cbChmMethod.Checked = prtset.prt_chmMethod;
                cbChmResult.Checked = prtset.prt_chmResult;
                cbChmPerform.Checked = prtset.prt_chmPerform;
                // Maps 0, 1 and 2 to the three radio buttons. Any other value checks none, so the
                // selection left from an earlier load stays on screen.
                switch (prtset.prt_chmDis)
                {
                    case 0: rbChmDis1st.Checked = true; break;
                    case 1: rbChmDis2nd.Checked = true; break;
                    case 2: rbChmDisCurrent.Checked = true; break;
                }
                tbCombTitle.Text = prtset.prt_combTitle;
                cbCombGraph.Checked = prtset.prt_combGraph;
                tbSmyTitle.Text = prtset.prt_smyTitle;
                cbSmyGraph.Checked = prtset.prt_smyGraph;
                tbSstTitle.Text = prtset.prt_sstTitle;
                tbSpecTitle.Text = prtset.prt_specTitle;
                // 0 selects the combined graph and 1 the split graph. Other values leave the
                // previous radio selection unchanged.
                switch (prtset.prt_specGraph)
                {
                    case 0: rbSpecCombGraph.Checked = true; break;
                    case 1: rbSpecSplitGraph.Checked = true; break;
                }
                tbTitle.Text = prtset.prt_title;
                cbCmpdList.Checked = prtset.prt_cmpdList;
                cbCaliLevel.Checked = prtset.prt_caliLevel;
                cbAttribute.Checked = prtset.prt_attribute;
                cbEquation.Checked = prtset.prt_equation;
                cbGraph.Checked = prtset.prt_graph;
            }
            else
            {
                page_set1.Refresh(false, prtset.prt_ps);
                prtset.prt_chmTitleEx = tbChmTitleEx.Text;
                prtset.prt_chmIC = cbChmIC.Checked;
                prtset.prt_chmAttrib = cbChmAttrib.Checked;
                prtset.prt_chmGraph = cbChmGraph.Checked;
                prtset.prt_chmMethod = cbChmMethod.Checked;
                prtset.prt_chmResult = cbChmResult.Checked;
                prtset.prt_chmPerform = cbChmPerform.Checked;
                // If neither the first nor the second button is checked, the value becomes 2,
                // including the case where no button is checked at all.
                if (rbChmDis1st.Checked) prtset.prt_chmDis = 0;
                else if (rbChmDis2nd.Checked) prtset.prt_chmDis = 1;
                else prtset.prt_chmDis = 2;
                prtset.prt_combTitle = tbCombTitle.Text;
                prtset.prt_combGraph = cbCombGraph.Checked;
                prtset.prt_smyTitle = tbSmyTitle.Text;
                prtset.prt_smyGraph = cbSmyGraph.Checked;
                prtset.prt_sstTitle = tbSstTitle.Text;
                prtset.prt_specTitle = tbSpecTitle.Text;
                // Anything but the combined graph is stored as 1.
                if (rbSpecCombGraph.Checked) prtset.prt_specGraph = 0;
                else prtset.prt_specGraph = 1;
                prtset.prt_title = tbTitle.Text;
                prtset.prt_cmpdList = cbCmpdList.Checked;
                prtset.prt_caliLevel = cbCaliLevel.Checked;
                prtset.prt_attribute = cbAttribute.Checked;
                prtset.prt_equation = cbEquation.Checked;
                prtset.prt_graph = cbGraph.Checked;
            }
        }
        /// <summary>
        /// file is passed by ref because New, Open or Save as may change the path while the dialog
        /// is open. The new path, which is empty after New, reaches the caller only on OK. A Save
        /// done before Cancel has still written the file, but prtset stays unchanged.
        /// </summary>
        public DialogResult ShowDialog(ref string file, printset prtset)
        {
            // Red marks a path that does not exist at opening; Save then falls through to Save as.
            lbFullPath.ForeColor = File.Exists(file) ? Color.Black : Color.Red;
            lbFullPath.Text = file;
            refresh(true, prtset);
            DialogResult result = base.ShowDialog();

            if (result == DialogResult.OK)
            {
                file = lbFullPath.Text;
                refresh(false, prtset);
            }
            return result;
        }
        /// <summary>
        /// Hook for subclasses to fill the fresh printset before New shows it. The base does
        /// nothing, so New shows whatever the printset constructor sets.
        /// </summary>
        public virtual void OnNew(printset ps) { }
        /// <summary>
        /// Dispatches on sender using separate if blocks; each button matches exactly one block.
        /// </summary>
        private void buttons_Click(object sender, EventArgs e)
        {
            if (sender == btnNew)
            {
                lbFullPath.ForeColor = Color.Black;
                lbFullPath.Text = "";
                printset ps=new printset();
                OnNew(ps);
                refresh(true, ps);
            }
            if (sender == btnOpen)
            {
                if (ofd == null)
                {
                    ofd = new OpenFileDialog();
                    ofd.Filter = "(*.sty)|*.sty";
                }
                // If GetDirectoryName throws on the current path, the dialog starts in the Config
                // folder under the startup directory. The trailing slash makes that call return
                // the Config folder itself.
                try { ofd.InitialDirectory = Path.GetDirectoryName(lbFullPath.Text); }
                catch { ofd.InitialDirectory = Path.GetDirectoryName(Application.StartupPath + "/Config/"); }

                if (ofd.ShowDialog() != DialogResult.OK) return;
                printset ps = new printset();
                // If this returns false, the handler stops, and both the shown path and the
                // controls stay as they were.
                if (!g.Load(new ReadB(ps.Read), ofd.FileName, new string[0])) return;
                lbFullPath.ForeColor = Color.Black;
                lbFullPath.Text = ofd.FileName;
                refresh(true, ps);
            }
            if (sender == btnSave)
            {
                // Controls are saved through a new printset rather than the caller's, so the
                // caller's object is untouched. An empty or missing path, for example right after
                // New, is sent to Save as with null event args.
                if (File.Exists(lbFullPath.Text))
                {
                    printset ps = new printset();
                    refresh(false, ps);
                    g.Save(new WriteB(ps.Write), lbFullPath.Text);
                }
                else buttons_Click(btnSaveas, null);
            }
            if (sender == btnSaveas)
            {
                if(sfd==null)
                {
                    sfd=new SaveFileDialog();
                    sfd.Filter = "(*.sty)|*.sty";
                }
                try { sfd.InitialDirectory = Path.GetDirectoryName(lbFullPath.Text); }
                catch { sfd.InitialDirectory = Path.GetDirectoryName(Application.StartupPath + "/Config/"); }

                if (sfd.ShowDialog() != DialogResult.OK) return;
                printset ps = new printset();
                refresh(false, ps);
                // The label takes the new path only when the save reports success, so a failed
                // Save as keeps the old path for OK to return.
                if (!g.Save(new WriteB(ps.Write), sfd.FileName)) return;
                lbFullPath.ForeColor = Color.Black;
                lbFullPath.Text = sfd.FileName;
            }
            if (sender == btnPrinter_)
            {
                g.Rpt.dlgPrint.ShowDialog();
            }
        }
    }
}
