/*
 * Holds column settings for grid views. gvCombineColumnInfo carries text layout for merged cells,
 * and gvColumnItem ties a stored column name, width, visibility and format to a live
 * DataGridViewColumn. Read and Write store only name, visibility, format and width, so a column
 * read back has to be bound again through LinkColumn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace prinolio
{
	public class gvCombineColumnInfo
	{
		public bool general = true;		//general为true 表示常规样品 或 标准样品(井然有序)
		public StringFormat sfComb = new StringFormat();//期望文字方向
		public int combH = 0;           //合并单元格中的文字区高度  

		/// <summary>
		/// Text in merged cells is centred both across and down.
		/// </summary>
		public gvCombineColumnInfo() { sfComb.Alignment = sfComb.LineAlignment = StringAlignment.Center; }
	}

	public class gvColumnItem
	{
		public DataGridViewColumn clm = null;
		public float width;
		public string header;
		public string clm_name;
		public bool visible;
		public string format;

		/// <summary>
		/// Searches the grids in argument order and binds the first column whose name equals
		/// clm_name. It does nothing once bound, which is why Read resets clm to null.
		/// </summary>
		public void LinkColumn(params DataGridView[] gvs)
		{
			if (this.clm != null) return;

			for (int i = 0; i < gvs.Length; i++)
			{
				if (gvs[i].Columns.Contains(clm_name)) { this.clm = gvs[i].Columns[clm_name]; return; }
			}
		}

		public gvColumnItem()
		{
		}

		/// <summary>
		/// The copy points at the same DataGridViewColumn object as the source.
		/// </summary>
		public gvColumnItem(gvColumnItem ci)
		{
			this.clm = ci.clm;
			this.width = ci.width;
			this.header = ci.header;
			this.clm_name = ci.clm_name;
			this.visible = ci.visible;
			this.format = ci.format;
		}

		public gvColumnItem Clone() { return new gvColumnItem(this); }
		public void Read(BinaryReader br)
		{
			this.clm = null;

			this.clm_name = br.ReadString();
			this.visible = br.ReadBoolean();
			this.format = br.ReadString();
			this.width = br.ReadSingle();
		}
		/// <summary>
		/// Field order must match Read exactly, or every later field is misread.
		/// </summary>
		public void Write(BinaryWriter bw)
		{
			bw.Write(this.clm_name);
			bw.Write(this.visible);
			bw.Write(this.format);
			bw.Write(this.width);
		}
	}
}
