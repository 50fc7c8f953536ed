/*
 * Tests four classes of the base layer with xUnit: MyPrint paging a DataGridView, FileBrowse's
 * folder tree, SeqData's status text and WinUserRole's permission check. PrintPages drives a page
 * handler on one bitmap-backed Graphics until the handler stops asking for more pages, so the
 * print test can count pages and then run a second job.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CyroDor;
using Dalvanix;
using Dalvanix.Ctrl;
using SzIDataService.Data;
using Xunit;

namespace ZenbeDor.Tests
{
    public class BaseLayerTests
    {
        /// <summary>
        /// Runs print pages as PrintDocument does, on a bitmap (Mono's PrintDocument needs a printer),
        /// and returns the page count.
        /// </summary>
        private static int PrintPages(PrintPageEventHandler printPage)
        {
            int pages = 0;
            PrintPageEventArgs e;
            // 827 by 1169 hundredths of an inch is an A4 sheet, and the margin box leaves 100 on
            // every side (100 + 627 = 727 = 827 - 100).
            using (var bmp = new Bitmap(827, 1169))
            using (var g = Graphics.FromImage(bmp))
                do
                {
                    // Each page gets new arguments, and HasMorePages starts false on them, so the
                    // loop ends on the first page whose handler does not set it again.
                    e = new PrintPageEventArgs(g, new Rectangle(100, 100, 627, 969), new Rectangle(0, 0, 827, 1169), null);
                    printPage(null, e);
                    pages++;
                } while (e.HasMorePages);
            return pages;
        }

        [Fact]
        public void MyPrint_PagesGridRowsAndStartsOverOnNextJob()
        {
            var dgv = new DataGridView();
            dgv.Columns.Add("c", "Col");
            for (int i = 0; i < 100; i++) dgv.Rows.Add("row " + i);
            var print = new MyPrint();
            // index is the job's stage, passed by ref: 0 prints the title and 1 the grid. Both
            // checks run in one call, so a page can finish the title and go straight on to the
            // grid. The test expects 2 once the job is done.
            int index = 0;
            PrintPageEventHandler printPage = (s, e) =>
            {
                int x = e.MarginBounds.Left, y = e.MarginBounds.Top;
                if (index == 0) print.PrintText("title", dgv.Font, Brushes.Black, e, ref x, ref y, ref index);
                if (index == 1) print.PrintDgv(dgv, true, e, ref x, ref y, ref index);
            };

            int pages = PrintPages(printPage);
            Assert.True(pages >= 2);
            Assert.Equal(2, index);

            // Only index is reset, so the same MyPrint must give the same page count again without
            // carrying row progress over from the first job.
            index = 0;
            Assert.Equal(pages, PrintPages(printPage));
        }

        [Fact]
        public void FileBrowse_ListsSubfoldersAndFilteredFiles()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fb_" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "sub", "a.ic"), "");
            File.WriteAllText(Path.Combine(dir, "b.txt"), "");
            try
            {
                var fb = new FileBrowse { InitDirectory = dir, FileFilter = "*.ic" };
                fb.CreateInstance();
                // The root node is the folder itself. b.txt fails the *.ic filter, so the root
                // lists only sub, which holds a.ic.
                TreeNode root = ((TreeView)fb.Controls[0]).Nodes[0];
                Assert.Equal(new[] { "sub" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("a.ic", root.Nodes[0].Nodes[0].Text);
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void SeqData_StatusListCodesMatchStatusText()
        {
            var seq = new SeqData();
            seq.Status = (int)SeqData.StatusList.Wait;
            Assert.Equal("等待", seq.StatusValue);
            seq.Status = (int)SeqData.StatusList.Ready;
            Assert.Equal("准备", seq.StatusValue);
            seq.Status = (int)SeqData.StatusList.Running;
            Assert.Equal("分析", seq.StatusValue);
        }

        [Fact]
        public void WinUserRole_HasAuth()
        {
            // "-1" grants ConfigManage only while Valid is true; the same Auth with Valid false is
            // refused.
            Assert.True(new WinUserRole { Valid = true, Auth = "-1" }.HasAuth(WinUserRoleAuth.ConfigManage));
            Assert.False(new WinUserRole { Valid = false, Auth = "-1" }.HasAuth(WinUserRoleAuth.ConfigManage));
            var role = new WinUserRole { Valid = true, Auth = "1,3" };
            Assert.True(role.HasAuth(WinUserRoleAuth.InstruManage));
            Assert.False(role.HasAuth(WinUserRoleAuth.InstruManage_EditICFile));
        }
    }
}
