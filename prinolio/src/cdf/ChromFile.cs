/*
 * Records where a chromatogram came from: the cdf and raw paths, an optional project name and IDs,
 * and a read-only or read-write flag. HintSaveFinish reports a saved lFullPath by project tag,
 * folder and file name.
 */
using System.Windows.Forms;
using System.IO;

namespace prinolio.cdf
{
	//蹊径信息，类似于m_strLCName; m_strRFile;
	public class ChromFile
	{
		public bool fromProject = false;	//是否来源与工程文件
		public string projectName = null;
		public string lFullPath = null;	//cdf文件路径
		public string rFullPath = null;	//raw文件路径

		public string projectID = null;
		public string ID = "";	//cdf文件中的ID

		int oRight = 0;		//决定以 只读 还是 读写 方式打开文件;
		public int OpenRight { get { return oRight; } set { oRight = value; } }

		/// <summary>
		/// Gives "" without a project, else the name in brackets.
		/// </summary>
		public string Proj { get { return string.IsNullOrEmpty(projectName) ? "" : "[" + projectName + "]"; } }
		public void HintSaveFinish()
		{
			string s1 = Proj + "\n" + Path.GetDirectoryName(lFullPath);
			string s2 = Path.GetFileName(lFullPath);
			MessageBox.Show(s1 + "\n" + myTxt.Prinolio.FileName + ": " + s2, myTxt.Prinolio.SaveFinish, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
