/*
 * Renders a Direct3D view of the current MyDad data inside a dockable window, and lets the mouse
 * pan, orbit and zoom it. The scene is made of Axis and Center primitives plus a reused list of
 * DataFace strips. RealRefresh splits the time points among the strips, and ResetView derives the
 * frame, camera and scale factors from the data. Setting replace_init makes the next Paint rebuild
 * the device, render states, font and every buffer before drawing, so device loss, resizing and
 * relinking all pass through that flag. The camera is kept as a distance and two angles, and
 * Ret_mtxView turns them into mtxView after each change.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DAD.Data;
using rg=prinolio.g;
using myTxt=prinolio.myTxt;
using Color=System.Drawing.Color;
using Point=System.Drawing.Point;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using DAD.Display;

namespace DAD
{
	public class D3View : WeifenLuo.WinFormsUI.Docking.DockContent,IMessageFilter
	{
		#region sts
			/// <summary>
			/// Shared by every D3View instance; font is recreated on each device rebuild in Paint.
			/// worldx and worldy are the world translation that Paint applies and that left-button
			/// drags move.
			/// </summary>
			public static Font font;
			public static float worldx,worldy;
		#endregion
		
		/// <summary>
		/// Fixed primitives drawn before the data strips; the constructor fills this with the axis
		/// and the centre marker.
		/// </summary>
		private Primitive[] items=new Primitive[0];
		/// <summary>
		/// DataFace strips, each covering a span of time points; RealRefresh reuses the existing
		/// objects rather than recreating them.
		/// </summary>
		private ArrayList dfaces=new ArrayList();

		private Axis axis;
		private Center center;

		/// <summary>
		/// Camera in spherical form: vwL is the distance from the origin, vwAlpha the angle around
		/// the Z axis and vwPhi the elevation.
		/// </summary>
		private float vwL=0;
		private float vwAlpha=0,vwPhi=0.8f;
		/// <summary>
		/// InvView is refreshed only on a left-button press, and it is the matrix ToXY0 unprojects
		/// with.
		/// </summary>
		private Matrix mtxProjection,mtxView,InvView;
		public Device device=null;
		/// <summary>
		/// Frame is the world-space size of the plotted box; fX, fY and fZ are Frame divided by the
		/// logic ranges, set in ResetView.
		/// </summary>
		public Vector3 Frame;
		public float fX,fY,fZ;
		/// <summary>
		/// Half of Frame.X, kept so RealRefresh can tell when the data runs past the frame.
		/// </summary>
		private float worldx0;

		/// <summary>
		/// When true, the next Paint recreates the device and all buffers; it starts true so the
		/// first paint builds everything.
		/// </summary>
		public bool replace_init=true;

		public prinolio.display.DisLg logic=new prinolio.display.DisLg();
		/// <summary>
		/// ptMsMove is the previous mouse position, used to turn moves into rotation deltas; offx
		/// and offy keep the grabbed point under the cursor while panning.
		/// </summary>
		private Point ptMsDown,ptMsMove;
		private float offx=0,offy=0;

		private System.ComponentModel.IContainer components=null;
		private System.Windows.Forms.ContextMenuStrip cmsD3View;
		private System.Windows.Forms.ToolStripMenuItem miResetView;

		#region trap MouseWheel

		/// <summary>
		/// Zooms by 5% of the current distance per message: a positive delta moves the camera
		/// closer, so 5000 becomes 4750. Returning true consumes the message so nothing else
		/// handles it.
		/// </summary>
		public bool PreFilterMessage(ref Message m)
		{
			if(m.Msg==0x20A)
			{
				int zDelta=(int)m.WParam;
				float small=vwL*0.05F;
				vwL+=zDelta>0?-small:small;
				// The limits 1000 and 10000 sit inside the 10..20000 near and far planes set in
				// D3View_Load.
				rg.Confine(ref vwL,1000,10000);
				Ret_mtxView();
				Invalidate();
				return true;
			}
			return false;
		}
		#endregion

		public D3View()
		{			
			InitializeComponent();
			// Opaque painting with all painting in WM_PAINT stops WinForms from erasing the
			// background, because Direct3D redraws the whole client area on each Paint.
			this.SetStyle(ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint,true);
			// Axis and Center must exist before ResetView runs, because it writes to axis fields
			// and later code reads center.
			rg.Append<Primitive>(ref items,axis=new Axis(this));
			rg.Append<Primitive>(ref items,center=new Center(this));
			ResetView();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing&&components!=null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components=new System.ComponentModel.Container();
			this.cmsD3View=new System.Windows.Forms.ContextMenuStrip(this.components);
			this.miResetView=new System.Windows.Forms.ToolStripMenuItem();
			this.cmsD3View.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmsD3View
			// 
			this.cmsD3View.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.miResetView});
			this.cmsD3View.Name="cmsD3View";
			this.cmsD3View.Size=new System.Drawing.Size(136,26);
			// 
			// miResetView
			// 
			this.miResetView.Name="miResetView";
			this.miResetView.Size=new System.Drawing.Size(135,22);
			this.miResetView.Text="ResetView";
			this.miResetView.Click+=new System.EventHandler(this.cmsD3View_Click);
			// 
			// D3View
			// 
			this.AutoScaleDimensions=new System.Drawing.SizeF(6F,12F);
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize=new System.Drawing.Size(651,425);
			this.Font=new System.Drawing.Font("宋体",9F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(134)));
			this.HideOnClose=true;
			this.Name="D3View";
			this.TabPageContextMenuStrip=this.cmsD3View;
			this.Text="D3View";
			this.Load+=new System.EventHandler(this.D3View_Load);
			this.MouseUp+=new System.Windows.Forms.MouseEventHandler(this.D3View_MouseUp);
			this.Paint+=new System.Windows.Forms.PaintEventHandler(this.D3View_Paint);
			this.MouseDown+=new System.Windows.Forms.MouseEventHandler(this.D3View_MouseDown);
			this.MouseMove+=new System.Windows.Forms.MouseEventHandler(this.D3View_MouseMove);
			this.cmsD3View.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Also runs from Paint whenever replace_init is set, so it disposes any previous device
		/// before building a new one in the adapter's current display format. The projection uses a
		/// narrow π/32 field of view with near and far planes at 10 and 20000, and the view matrix
		/// is rebuilt from the current camera angles.
		/// </summary>
		private void D3View_Load(object sender, EventArgs e)
		{
			if(device!=null) device.Dispose();

			PresentParameters pps=new PresentParameters();
			pps.EnableAutoDepthStencil=true;
			pps.AutoDepthStencilFormat=DepthFormat.D16;
			pps.SwapEffect=SwapEffect.Discard;
			Format mode=Manager.Adapters[0].CurrentDisplayMode.Format;
			if(Manager.CheckDeviceType(0,DeviceType.Hardware,mode,mode,false))
			{
				pps.Windowed=true;
				pps.BackBufferFormat=mode;
				// The back buffer follows the control's outer Width and Height.
				pps.BackBufferWidth=this.Width;
				pps.BackBufferHeight=this.Height;
			}	
			device=new Device(0,DeviceType.Hardware,this,CreateFlags.SoftwareVertexProcessing,pps);
			// Lost and reset both just raise replace_init, so recovery happens on the next Paint.
			device.DeviceReset+=new EventHandler(device_DeviceReset);
			device.DeviceLost+=new EventHandler(device_DeviceReset);
			device.DeviceResizing+=new CancelEventHandler(device_DeviceResizing);
        
			float aspect=(float)device.Viewport.Width/(float)device.Viewport.Height;
			mtxProjection=Matrix.PerspectiveFovLH(((float)System.Math.PI)/32,aspect,10,20000);
			Ret_mtxView();
		}

		private void device_DeviceReset ( object sender, EventArgs e )
		{
			replace_init=true;
		}

		/// <summary>
		/// Cancelling the automatic resize stops Direct3D from resetting the device itself; the
		/// next Paint rebuilds it at the new control size instead.
		/// </summary>
		private void device_DeviceResizing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true;
			replace_init=true;
		}

		public virtual void RefreshLanguage()
		{
			miResetView.Text=myTxt.Dad.ResetView;
		}

		/// <summary>
		/// Splits the time points into DataFace strips of drt points each, so drt times SpecPtsNum
		/// stays near 20000 vertices. Neighbouring strips share one boundary point: with SpecPtsNum
		/// 200, drt is 100 and the ranges are 0-99, 99-198, 198-297 and so on, with the last one
		/// cut to TimePtsNum-1. Strips left over from a longer dataset are removed.
		/// </summary>
		public void RealRefresh()
		{
			MyDad dad=DadForm.mydad;
			if(dad==null||dad.SpecPtsNum==0)
			{dfaces.Clear();return;}
			int drt=20000/dad.SpecPtsNum;//to limit Vertices Num
			DataFace face=null;
			int i=0;
			float maxX=0,maxZ=0;
			for(int f=0,t;f<dad.TimePtsNum;f=t)
			{
				t=f+drt-1;
				if(i<dfaces.Count)face=dfaces[i] as DataFace;
				else dfaces.Add(face=new DataFace(this));
				// maxX and maxZ collect the largest extents the strips report, used below to
				// decide whether to shift the world or reset the view.
				maxX=Math.Max(maxX,face.MaxX);
				maxZ=Math.Max(maxZ,face.MaxAbsZ);
				face.iF=f;
				face.iT=t;
				i++;
			}
			face.iT=dad.TimePtsNum-1;
			while(i<dfaces.Count)//========dfaces adjust Num
				dfaces.RemoveRange(i,dfaces.Count-i);
			// If the data reaches past the frame, the world shifts left by 15% of the frame width;
			// with Frame.X 400, worldx moves from -200 to -260.
			if(maxX+worldx>worldx0)//check if needed and expand
				worldx-=Frame.X*0.15f;
			// Values taller than the frame force a full ResetView, which recomputes the z scale.
			if(maxZ>Frame.Z)
				ResetView();
		}

		/// <summary>
		/// Rebuilds the strips and view for the current dataset, and flags a device rebuild so new
		/// buffers are created on the next paint.
		/// </summary>
		public void LinkDAD()
		{
			MyDad dad=DadForm.mydad;
			if(dad!=null)
			{
				RealRefresh();
				ResetView();
			}
			replace_init=true;
			Invalidate();
		}

		/// <summary>
		/// Places the camera on a sphere of radius vwL, looking at the origin with -Z as up; z is
		/// negated so a positive vwPhi puts the eye on the up side. With the reset values vwL 5000,
		/// vwAlpha -1 and vwPhi 0.4, the eye lands near (2488, -3875, -1947).
		/// </summary>
		private void Ret_mtxView()
		{
			double epn=Math.Cos(vwPhi),slp=Math.Sin(vwPhi);
			float x=(float)(vwL*Math.Cos(vwAlpha)*epn);
			float y=(float)(vwL*Math.Sin(vwAlpha)*epn);
			float z=-(float)(vwL*slp*1);
			mtxView=Matrix.LookAtLH(new Vector3(x,y,z),new Vector3(0,0,0),new Vector3(0,0,-1));
		}

		/// <summary>
		/// The rebuild comes first, because buffers belong to the device that made them, so every
		/// primitive and strip recreates its buffer once the new device exists. Each frame then
		/// sets the world translation from worldx and worldy, lets every primitive update via
		/// SetValue before the scene begins, and draws them all with lighting off and
		/// position-plus-colour vertices.
		/// </summary>
		private void D3View_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(replace_init)
			{
				D3View_Load(null,null);
				device.RenderState.FillMode=FillMode.Solid;
				device.RenderState.CullMode=Cull.None;
				device.RenderState.Ambient=Color.Brown;
				device.RenderState.ZBufferEnable=true;
				font=new Font(device,14,0,FontWeight.Light,1,false,CharacterSet.Default,Precision.Default,FontQuality.Default,PitchAndFamily.DefaultPitch,"Arial");

				for(int i=0;i<items.Length;i++)
					items[i].CreateBuffer();
				for(int i=0;i<dfaces.Count;i++)
					(dfaces[i] as DataFace).CreateBuffer();
			}
			device.Clear(ClearFlags.ZBuffer|ClearFlags.Target,Color.LightGray,1,0);
			device.Transform.World=Matrix.Translation(worldx,worldy,0);
			device.Transform.Projection=mtxProjection;
			device.Transform.View=mtxView;
			for(int i=0;i<items.Length;i++)
				items[i].SetValue();
			for(int i=0;i<dfaces.Count;i++)
				(dfaces[i] as DataFace).SetValue();
			device.BeginScene();
			device.RenderState.Lighting=false;	
			device.RenderState.AlphaBlendEnable=false;
			device.VertexFormat=VertexFormats.Position|VertexFormats.Diffuse;
			device.SetTexture(0,null);
			for(int i=0;i<items.Length;i++)
				items[i].Draw();
			for(int i=0;i<dfaces.Count;i++)
				(dfaces[i] as DataFace).Draw();
			device.EndScene();
			device.Present();
			// Cleared only after a complete draw, so an exception above leaves the rebuild
			// pending.
			replace_init=false;
		}

		/// <summary>
		/// Restores the default frame, camera and logical ranges, taking the ranges from the
		/// dataset when one is linked. With no dataset: x 0..40, y 200..400, z 0..300, and a
		/// 400×400×150 frame.
		/// </summary>
		private void ResetView()
		{
			Frame=new Vector3(400,400,150);
			worldx0=Frame.X/2;
			worldx=-worldx0;
			worldy=-Frame.Y/2;
			vwL=5000;
			vwAlpha=-1;
			vwPhi=0.4f;
			axis.unit="mV";

			MyDad dad=DadForm.mydad;
			logic.xFrom=0;logic.zFrom=0;
			if(dad==null)
			{
				logic.xTo=40;
				logic.yFrom=200;
				logic.yTo=400;
				logic.zTo=300;
			}
			else
			{
				axis.unit=dad.units;
				// x and z each keep a floor of 10; z adds 20% headroom over the larger magnitude
				// of MinV and MaxV, so a peak of 50 gives zTo 60.
				logic.xTo=Math.Max(10,dad.TimePtsNum/dad.rate/60f);
				logic.yFrom=dad.start;
				logic.yTo=dad.end;
				float m=Math.Max(Math.Abs(dad.MinV),Math.Abs(dad.MaxV));
				logic.zTo=Math.Max(10,m)*1.2F;
			}
			fX=Frame.X/logic.X;
			fY=Frame.Y/logic.Y;
			// The two negations cancel, so fZ equals Frame.Z over logic.Z.
			fZ=-Frame.Z/-logic.Z;
			// Flags the axis for the new scale and resets every strip to match.
			axis.chgXYZ=true;	
			DataFaceReset();
		}

		public void DataFaceReset()
		{
			for ( int i = 0 ; i < dfaces.Count ; i++ )
				( dfaces[i] as DataFace ).Reset();
		}
		
		/// <summary>
		/// Records the press for every button, but only the left button starts a pan. Inverting the
		/// view here lets ToXY0 map the press onto the z=0 plane, and the stored offset keeps that
		/// grabbed point under the cursor while dragging.
		/// </summary>
		private void D3View_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ptMsDown=ptMsMove=e.Location;
			if(e.Button!=MouseButtons.Left) return;
			InvView=Matrix.Invert(mtxView);
			float wx0,wy0;
			ToXY0(e.X,e.Y,out wx0,out wy0);
			offx=worldx-wx0;
			offy=worldy-wy0;
		}

		/// <summary>
		/// A left drag pans by re-projecting the cursor onto the z=0 plane. A right drag orbits at
		/// 0.001 rad per pixel, with limits of -1.7..0.2 for alpha and -1..1 for phi passed to
		/// rg.Confine. center.rorming stays true during any drag, and on release it is cleared with
		/// one extra repaint.
		/// </summary>
		private void D3View_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.Cursor=Cursors.Default;
			bool leftDown=e.Button==MouseButtons.Left,rghtDwn=e.Button==MouseButtons.Right;
			bool ft=leftDown||rghtDwn;
			if(!ft)
			{
				if(center.rorming)
				{
					center.rorming=ft;
					Invalidate();
				}
				return;
			}
			center.rorming=ft;
			this.Cursor=Cursors.Hand;
			float dix=e.X-ptMsMove.X;
			float diy=e.Y-ptMsMove.Y;
			if(leftDown)
			{
				float mx,my;
				ToXY0(e.X,e.Y,out mx,out my);
				worldx=mx+offx;
				worldy=my+offy;
			}
			if(rghtDwn)
			{
				vwAlpha-=dix*0.001F;//至左转，alpha减小
				vwPhi+=diy*0.001F;//至上转，phi增大
				rg.Confine(ref vwAlpha,-1.7f,0.2f);
				rg.Confine(ref vwPhi,-1f,1f);
				Ret_mtxView();
			}
			ptMsMove=e.Location;
			Invalidate();
		}

		private void D3View_MouseUp ( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			Invalidate();
		}

		/// <summary>
		/// Reset also rebuilds mtxView, because ResetView changes the distance and angles without
		/// updating the matrix.
		/// </summary>
		private void cmsD3View_Click(object sender, EventArgs e)
		{
			if(sender==miResetView)
			{
				ResetView();
				Ret_mtxView();
				Invalidate();
			}
		}

		/// <summary>
		/// Unprojects a pixel onto the world plane z=0 and returns its x and y. The pixel becomes a
		/// view-space direction at depth 1 using the projection's scale terms. It is then carried
		/// into world space with InvView, and the ray from the camera position (the translation row
		/// of InvView) is cut where z reaches 0. The centre pixel follows the view axis and so
		/// lands on the origin. Needs InvView from the last left press.
		/// </summary>
		private void ToXY0(float x,float y,out float wx,out float wy)
		{
			Vector3 v=new Vector3();
			v.X=(2*x/device.Viewport.Width-1)/mtxProjection.M11;
			v.Y=(-2*y/device.Viewport.Height+1)/mtxProjection.M22;
			v.Z=1;
			Vector3 o=new Vector3(0,0,0);
			v.TransformCoordinate(InvView);
			o=new Vector3(InvView.M41,InvView.M42,InvView.M43);
			wx=o.X-o.Z*(v.X-o.X)/(v.Z-o.Z);
			wy=o.Y-o.Z*(v.Y-o.Y)/(v.Z-o.Z);
		}

		private void Text3D()
		{
			device.RenderState.Lighting=true;
			device.RenderState.AlphaBlendEnable=false;
			device.SetTexture(0,null);
			System.Drawing.Font f=new System.Drawing.Font("Arial",4,System.Drawing.FontStyle.Regular);
			Mesh mesh=Mesh.TextFromFont(device,f,"AA中国CC",1F,1F);
			GraphicsStream gs = mesh.LockVertexBuffer(LockFlags.ReadOnly);
			Vector3 center;
			Geometry.ComputeBoundingSphere(gs,mesh.NumberVertices,mesh.VertexFormat,out center);
			mesh.UnlockVertexBuffer();
			Matrix cub1=Matrix.Translation(-center)*Matrix.Scaling(100,100,0)*Matrix.RotationX(-vwPhi)*Matrix.RotationZ(1.57F+vwAlpha)*Matrix.Translation(new Vector3(200,100,0));
			device.Transform.World=cub1;
			Material material=new Material();
			material.Emissive=Color.Green;
			device.Material=material;
			mesh.DrawSubset(0);
		}

		private void TexturedText3D()
		{
			device.VertexFormat=CustomVertex.PositionTextured.Format;
			device.RenderState.AlphaBlendEnable=true;
			device.RenderState.DestinationBlend=Blend.InvSourceAlpha;
			System.Drawing.Font f=new System.Drawing.Font("Tahoma",100);
			string text="中国你好";
			Vector3 center=new Vector3(0,0,400);
			System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(this.Handle);
			System.Drawing.SizeF s = g.MeasureString(text, f);
			g.Dispose();
			System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(Convert.ToInt32(s.Width+1), Convert.ToInt32(s.Height));
			g = System.Drawing.Graphics.FromImage(bmp);
			System.Drawing.StringFormat format=new System.Drawing.StringFormat();
			format.Alignment=System.Drawing.StringAlignment.Center;
			format.LineAlignment=System.Drawing.StringAlignment.Center;
			System.Drawing.RectangleF rect = new System.Drawing.RectangleF(0, 0, bmp.Width, bmp.Height);
			g.DrawString(text,f,System.Drawing.Brushes.Blue,rect,format);
			g.Dispose();

			Texture texture=Texture.FromBitmap(device,bmp,Usage.Dynamic,Pool.Default);
			bmp.Dispose();

			VertexBuffer vb=new VertexBuffer(typeof(CustomVertex.PositionTextured),4,device,Usage.Dynamic|Usage.WriteOnly,CustomVertex.PositionTextured.Format,Pool.Default);
			float w=rect.Width/2,h=rect.Height/2;
			float x=center.X,y=center.Y-h/2,z=center.Z;
			CustomVertex.PositionTextured[] data=new CustomVertex.PositionTextured[]{
																						new CustomVertex.PositionTextured(x-w,y,z-h,0,0),
																						new CustomVertex.PositionTextured(x+w,y,z-h,1,0),
																						new CustomVertex.PositionTextured(x-w,y,z+h,0,1),
																						new CustomVertex.PositionTextured(x+w,y,z+h,1,1),
			};
			vb.SetData(data,0,LockFlags.None);
			device.SetStreamSource(0,vb,0);
			device.SetTexture(0,texture);
			device.DrawPrimitives(PrimitiveType.TriangleStrip,0,2);
			device.VertexFormat=VertexFormats.Position|VertexFormats.Diffuse;
			device.RenderState.AlphaBlendEnable=false;
			device.SetTexture(0,null);
		}
	}
}
