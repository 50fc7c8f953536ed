using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using CyroDor;
using SzUtil;

namespace TalteDor
{
    /// <summary>
    /// Texts and helpers shared by the project windows.
    /// </summary>
    public static class CommUtil
    {
        /// <summary>
        /// The audit items a project can choose, in the order the check lists show them.
        /// </summary>
        public static List<EnumWinAuditItem> AuditItemList
        {
            get
            {
                return new List<EnumWinAuditItem> { EnumWinAuditItem.InstruOperate, EnumWinAuditItem.ICAddDeleteUpdate,
                    EnumWinAuditItem.SSAddDeleteUpdate, EnumWinAuditItem.MTDAddDeleteUpdate,
                    EnumWinAuditItem.CDFAddDeleteUpdate, EnumWinAuditItem.ProjectUpdate };
            }
        }

        /// <summary>
        /// Same texts as the audit records the project manager writes.
        /// </summary>
        public static string ConvertToAuditItemStr(EnumWinAuditItem item)
        {
            switch (item)
            {
                case EnumWinAuditItem.InstruOperate: return Lang.PS("仪器操作");
                case EnumWinAuditItem.ICAddDeleteUpdate: return Lang.PS("配置IC");
                case EnumWinAuditItem.SSAddDeleteUpdate: return Lang.PS("序列SS");
                case EnumWinAuditItem.MTDAddDeleteUpdate: return Lang.PS("处理MTD");
                case EnumWinAuditItem.CDFAddDeleteUpdate: return Lang.PS("谱图CDF");
                case EnumWinAuditItem.ProjectUpdate: return Lang.PS("项目编辑");
                default: return Lang.PS("无");
            }
        }

        /// <summary>
        /// Same texts as the actions of OperateDlg; None gives an empty text.
        /// </summary>
        public static string ConvertToProjectStatusStr(EnumWinProjectStatus status)
        {
            switch (status)
            {
                case EnumWinProjectStatus.Start: return Lang.PS("开始");
                case EnumWinProjectStatus.Pause: return Lang.PS("暂停");
                case EnumWinProjectStatus.Finish: return Lang.PS("完成");
                case EnumWinProjectStatus.Abandon: return Lang.PS("放弃");
                default: return "";
            }
        }

        /// <summary>
        /// Opens a chromatogram-type file: CAL in the calibration window, the others in the
        /// chromatogram window (as the instrument window does).
        /// </summary>
        public static void ViewProjectMethod(WinProjectMethod method, WinUser user)
        {
            if (method.Type == EnumWinProjectMethodType.CAL)
                MainForm.CalibManage.GetWinChrcalByUser(user).Show(method);
            else
                MainForm.ChromManage.GetWinChrcalByUser(user).Show(method);
        }

        /// <summary>
        /// Writes the grids as an Excel XML workbook (SpreadsheetML, which Excel opens under the
        /// .xls name), one worksheet per grid: the visible columns' headers, then the rows as shown.
        /// isShowExcel opens the file afterwards.
        /// </summary>
        public static void DataGridviewSaveToExcel(bool isShowExcel, string fileName, DataGridView[] dgvs)
        {
            const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter w = XmlWriter.Create(fileName, settings))
            {
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("Workbook", ss);
                w.WriteAttributeString("xmlns", "ss", null, ss);
                for (int i = 0; i < dgvs.Length; i++)
                {
                    w.WriteStartElement("Worksheet", ss);
                    w.WriteAttributeString("Name", ss, "Sheet" + (i + 1));
                    w.WriteStartElement("Table", ss);
                    List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
                    foreach (DataGridViewColumn c in dgvs[i].Columns)
                        if (c.Visible) columns.Add(c);
                    columns.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));

                    w.WriteStartElement("Row", ss);
                    foreach (DataGridViewColumn c in columns)
                        WriteCell(w, ss, null, c.HeaderText);
                    w.WriteEndElement();
                    foreach (DataGridViewRow row in dgvs[i].Rows)
                    {
                        if (row.IsNewRow) continue;
                        w.WriteStartElement("Row", ss);
                        foreach (DataGridViewColumn c in columns)
                            WriteCell(w, ss, row.Cells[c.Index].Value, Convert.ToString(row.Cells[c.Index].FormattedValue));
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            if (isShowExcel) Process.Start(fileName);
        }

        /// <summary>
        /// A numeric value is written as a number, anything else as the text shown.
        /// </summary>
        private static void WriteCell(XmlWriter w, string ss, object value, string text)
        {
            bool number = value is int || value is long || value is short || value is byte
                || value is double || value is float || value is decimal;
            w.WriteStartElement("Cell", ss);
            w.WriteStartElement("Data", ss);
            w.WriteAttributeString("Type", ss, number ? "Number" : "String");
            w.WriteString(number ? Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) : text);
            w.WriteEndElement();
            w.WriteEndElement();
        }
    }
}
