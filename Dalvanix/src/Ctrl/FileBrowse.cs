/*
 * Shows a directory tree that is read once, eagerly and recursively, when CreateInstance is called
 * after InitDirectory, FileFilter and ImageFileList are set. Folders use image index 0 when closed
 * and 2 when open, swapped by the expand and collapse handlers; files use index 1.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Dalvanix.Ctrl
{
    /// <summary>
    /// A folder tree of InitDirectory showing the files that match FileFilter.
    /// </summary>
    public class FileBrowse : UserControl
    {
        private TreeView tree = new TreeView();

        public string InitDirectory { get; set; }
        public string FileFilter { get; set; }
        /// <summary>
        /// Icons in the order closed folder, file, open folder.
        /// </summary>
        public List<string> ImageFileList { get; set; }

        public FileBrowse()
        {
            tree.Dock = DockStyle.Fill;
            tree.AfterExpand += (s, e) => e.Node.ImageIndex = e.Node.SelectedImageIndex = 2;
            tree.AfterCollapse += (s, e) => e.Node.ImageIndex = e.Node.SelectedImageIndex = 0;
            Controls.Add(tree);
        }

        /// <summary>
        /// Builds the tree from the properties set before.
        /// </summary>
        public void CreateInstance()
        {
            // Missing icon files are skipped, which shifts later icons down: if the closed-folder
            // file is absent, the file icon lands at index 0.
            tree.ImageList = new ImageList();
            if (ImageFileList != null)
                foreach (string file in ImageFileList)
                    if (File.Exists(file)) tree.ImageList.Images.Add(Image.FromFile(file));
            tree.Nodes.Clear();
            TreeNode root = NewDirNode(new DirectoryInfo(InitDirectory));
            tree.Nodes.Add(root);
            root.Expand();
        }

        private TreeNode NewDirNode(DirectoryInfo dir)
        {
            TreeNode node = new TreeNode(dir.Name, 0, 0) { Tag = dir.FullName };
            // A directory that does not exist becomes a node with no children.
            if (!dir.Exists) return node;
            foreach (DirectoryInfo sub in dir.GetDirectories())
                node.Nodes.Add(NewDirNode(sub));
            // The filter applies to files only; every subdirectory is added even when it holds no
            // matching file. An empty or null filter becomes *.
            foreach (FileInfo file in dir.GetFiles(string.IsNullOrEmpty(FileFilter) ? "*" : FileFilter))
                node.Nodes.Add(new TreeNode(file.Name, 1, 1) { Tag = file.FullName });
            return node;
        }
    }
}
