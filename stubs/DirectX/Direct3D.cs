// Stand-in for Managed DirectX (Microsoft.DirectX.Direct3D), a renderer that can't be had here; draws nothing.
// The device, buffers, font, mesh and texture keep what callers put in them (Lock returns the buffer's array)
// and draw nothing; only the members DAD calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Microsoft.DirectX.Direct3D
{
    public enum DeviceType { Hardware = 1 }
    [Flags] public enum CreateFlags { SoftwareVertexProcessing = 0x20 }
    public enum Format { X8R8G8B8 = 22 }
    public enum DepthFormat { D16 = 80 }
    public enum SwapEffect { Discard = 1 }
    public enum FillMode { Solid = 3 }
    public enum Cull { None = 1 }
    public enum Blend { InvSourceAlpha = 6 }
    [Flags] public enum ClearFlags { Target = 1, ZBuffer = 2 }
    [Flags] public enum VertexFormats { Position = 0x2, Diffuse = 0x40, Texture1 = 0x100 }
    [Flags] public enum Usage { WriteOnly = 0x8, Dynamic = 0x200 }
    public enum Pool { Default = 0 }
    [Flags] public enum LockFlags { None = 0, ReadOnly = 0x10 }
    public enum PrimitiveType { LineList = 2, TriangleStrip = 5 }
    [Flags] public enum DrawTextFormat { Center = 0x1 }
    public enum FontWeight { Light = 300 }
    public enum CharacterSet { Default = 1 }
    public enum Precision { Default = 0 }
    public enum FontQuality { Default = 0 }
    public enum PitchAndFamily { DefaultPitch = 0 }

    public class PresentParameters
    {
        public bool EnableAutoDepthStencil;
        public DepthFormat AutoDepthStencilFormat;
        public SwapEffect SwapEffect;
        public bool Windowed;
        public Format BackBufferFormat;
        public int BackBufferWidth, BackBufferHeight;
    }

    public struct DisplayMode { public Format Format; }
    public class AdapterInformation { public DisplayMode CurrentDisplayMode; }
    public class AdapterListCollection
    {
        /// <summary>
        /// Any index gives a new entry reporting X8R8G8B8, whatever the desktop uses; Direct3D
        /// reports the adapter's real current display format.
        /// </summary>
        public AdapterInformation this[int index] { get { return new AdapterInformation { CurrentDisplayMode = { Format = Format.X8R8G8B8 } }; } }
    }

    public static class Manager
    {
        public static AdapterListCollection Adapters { get { return new AdapterListCollection(); } }
        /// <summary>Any windowed format is accepted: the stand-in device renders nowhere.</summary>
        public static bool CheckDeviceType(int adapter, DeviceType checkType, Format displayFormat, Format backBufferFormat, bool windowed) { return true; }
    }

    public struct Viewport { public int Width, Height; }

    public class RenderStates
    {
        public FillMode FillMode { get; set; }
        public Cull CullMode { get; set; }
        public Color Ambient { get; set; }
        public bool ZBufferEnable { get; set; }
        public bool Lighting { get; set; }
        public bool AlphaBlendEnable { get; set; }
        public Blend DestinationBlend { get; set; }
    }

    public class Transforms
    {
        public Matrix World { get; set; }
        public Matrix View { get; set; }
        public Matrix Projection { get; set; }
    }

    public struct Material { public Color Emissive; }

    public class Device : IDisposable
    {
        readonly Control renderWindow;
        readonly PresentParameters pps;
        /// <summary>
        /// Only the window and the first presentation parameters are kept, and creation never fails
        /// here, whereas Direct3D throws when it cannot make the device.
        /// </summary>
        public Device(int adapter, DeviceType deviceType, Control renderWindow, CreateFlags behaviorFlags, params PresentParameters[] presentationParameters)
        {
            this.renderWindow = renderWindow;
            pps = presentationParameters[0];
            RenderState = new RenderStates();
            Transform = new Transforms();
        }
        /// <summary>
        /// Never raised in this stub; Managed DirectX raises them when the window resizes or the
        /// device is lost and reset.
        /// </summary>
        public event EventHandler DeviceReset, DeviceLost;
        public event CancelEventHandler DeviceResizing;

        /// <summary>The back buffer's size, or the window's client size when none is given (as Direct3D does).</summary>
        public Viewport Viewport
        {
            get
            {
                Size s = pps.BackBufferWidth > 0 && pps.BackBufferHeight > 0 ? new Size(pps.BackBufferWidth, pps.BackBufferHeight) : renderWindow.ClientSize;
                return new Viewport { Width = s.Width, Height = s.Height };
            }
        }
        public RenderStates RenderState { get; private set; }
        public Transforms Transform { get; private set; }
        public IndexBuffer Indices { get; set; }
        public VertexFormats VertexFormat { get; set; }
        public Material Material { get; set; }

        public void Clear(ClearFlags flags, Color color, float zdepth, int stencil) { }
        public void BeginScene() { }
        public void EndScene() { }
        public void Present() { }
        public void SetStreamSource(int streamNumber, VertexBuffer streamData, int offsetInBytes) { }
        public void SetTexture(int stage, Texture texture) { }
        public void DrawPrimitives(PrimitiveType primitiveType, int startVertex, int primitiveCount) { }
        public void DrawIndexedPrimitives(PrimitiveType primitiveType, int baseVertex, int minVertexIndex, int numVertices, int startIndex, int primCount) { }
        public void Dispose() { }
    }

    /// <summary>Holds its elements in an array of the element type; offsets are in bytes, as in Direct3D.</summary>
    public abstract class BufferData : IDisposable
    {
        readonly Array data;
        readonly int stride;
        protected BufferData(Type type, int count) { data = Array.CreateInstance(type, count); stride = Marshal.SizeOf(type); }
        public Array Lock(int offsetToLock, LockFlags flags) { return data; }
        public void Unlock() { }
        public void SetData(object data, int lockAtOffset, LockFlags flags)
        {
            Array a = (Array)data;
            Array.Copy(a, 0, this.data, lockAtOffset / stride, a.Length);
        }
        public void Dispose() { }
    }
    public class VertexBuffer : BufferData
    {
        public VertexBuffer(Type typeVertexType, int numVerts, Device device, Usage usage, VertexFormats vertexFormat, Pool pool) : base(typeVertexType, numVerts) { }
    }
    public class IndexBuffer : BufferData
    {
        public IndexBuffer(Type typeIndexType, int numberIndices, Device device, Usage usage, Pool pool) : base(typeIndexType, numberIndices) { }
    }

    public class CustomVertex
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct PositionColored
        {
            public float X, Y, Z;
            public int Color;
            public PositionColored(float xvalue, float yvalue, float zvalue, int c) { X = xvalue; Y = yvalue; Z = zvalue; Color = c; }
            public const VertexFormats Format = VertexFormats.Position | VertexFormats.Diffuse;
            public static int StrideSize { get { return Marshal.SizeOf(typeof(PositionColored)); } }
        }
        [StructLayout(LayoutKind.Sequential)]
        public struct PositionTextured
        {
            public float X, Y, Z, Tu, Tv;
            public PositionTextured(float xvalue, float yvalue, float zvalue, float u, float v) { X = xvalue; Y = yvalue; Z = zvalue; Tu = u; Tv = v; }
            public const VertexFormats Format = VertexFormats.Position | VertexFormats.Texture1;
        }
    }

    public class Sprite { }

    public class Font
    {
        public Font(Device device, int height, int width, FontWeight weight, int miplevels, bool isItalic, CharacterSet charset,
            Precision outputPrecision, FontQuality quality, PitchAndFamily pitchFamily, string faceName) { }
        /// <summary>
        /// Draws nothing and returns 0, whereas Direct3D returns the height of the drawn text.
        /// </summary>
        public int DrawText(Sprite sprite, string text, Rectangle rect, DrawTextFormat format, Color color) { return 0; }
    }

    public class Texture
    {
        /// <summary>
        /// The bitmap is ignored and the texture holds no pixels, unlike Direct3D, which copies the
        /// image into the texture.
        /// </summary>
        public static Texture FromBitmap(Device device, Bitmap image, Usage usage, Pool pool) { return new Texture(); }
    }

    /// <summary>A text mesh: the stand-in makes no outline, so it has no vertices.</summary>
    public class Mesh
    {
        public static Mesh TextFromFont(Device device, System.Drawing.Font font, string text, float deviation, float extrusion) { return new Mesh(); }
        public int NumberVertices { get { return 0; } }
        public VertexFormats VertexFormat { get { return VertexFormats.Position; } }
        public GraphicsStream LockVertexBuffer(LockFlags flags) { return new GraphicsStream(); }
        public void UnlockVertexBuffer() { }
        public void DrawSubset(int attributeID) { }
    }

    public static class Geometry
    {
        /// <summary>The stand-in's meshes have no vertices: centre at the origin, radius 0.</summary>
        public static float ComputeBoundingSphere(GraphicsStream pointsFvf, int numVertices, VertexFormats vertexFormat, out Vector3 center)
        {
            center = new Vector3();
            return 0;
        }
    }
}
