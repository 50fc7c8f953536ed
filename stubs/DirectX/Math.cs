// Stand-in for Managed DirectX (Microsoft.DirectX), a renderer that can't be had here; draws nothing.
// Vectors and matrices follow Direct3D's row-vector, left-handed conventions: the math is real.
using System;

namespace Microsoft.DirectX
{
    public struct Vector3
    {
        public float X, Y, Z;
        public Vector3(float valueX, float valueY, float valueZ) { X = valueX; Y = valueY; Z = valueZ; }
        public static Vector3 operator -(Vector3 vec) { return new Vector3(-vec.X, -vec.Y, -vec.Z); }

        /// <summary>Transforms this point by the matrix (w = 1) and projects the result back to w = 1.</summary>
        public void TransformCoordinate(Matrix sourceMatrix)
        {
            Vector4 v = new Vector4(X, Y, Z, 1);
            v.Transform(sourceMatrix);
            X = v.X / v.W; Y = v.Y / v.W; Z = v.Z / v.W;
        }

        internal static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }
        internal static float Dot(Vector3 a, Vector3 b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }
        internal static Vector3 Normalize(Vector3 a)
        {
            float l = (float)Math.Sqrt(Dot(a, a));
            return l == 0 ? a : new Vector3(a.X / l, a.Y / l, a.Z / l);
        }
    }

    public struct Vector4
    {
        public float X, Y, Z, W;
        public Vector4(float valueX, float valueY, float valueZ, float valueW) { X = valueX; Y = valueY; Z = valueZ; W = valueW; }

        /// <summary>Row vector times matrix, in place.</summary>
        public void Transform(Matrix sourceMatrix)
        {
            Matrix m = sourceMatrix;
            float x = X * m.M11 + Y * m.M21 + Z * m.M31 + W * m.M41;
            float y = X * m.M12 + Y * m.M22 + Z * m.M32 + W * m.M42;
            float z = X * m.M13 + Y * m.M23 + Z * m.M33 + W * m.M43;
            float w = X * m.M14 + Y * m.M24 + Z * m.M34 + W * m.M44;
            X = x; Y = y; Z = z; W = w;
        }
    }

    public struct Matrix
    {
        public float M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44;

        /// <summary>
        /// Private in this stub, whereas Managed DirectX offers Matrix.Identity as a public static
        /// property, so code that reads that property does not build against this stub.
        /// </summary>
        static Matrix Identity()
        {
            Matrix m = new Matrix();
            m.M11 = m.M22 = m.M33 = m.M44 = 1;
            return m;
        }

        public static Matrix operator *(Matrix left, Matrix right)
        {
            float[,] a = left.ToArray(), b = right.ToArray(), c = new float[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++) c[i, j] += a[i, k] * b[k, j];
            return FromArray(c);
        }

        public static Matrix Translation(float offsetX, float offsetY, float offsetZ)
        {
            Matrix m = Identity();
            m.M41 = offsetX; m.M42 = offsetY; m.M43 = offsetZ;
            return m;
        }
        public static Matrix Translation(Vector3 v) { return Translation(v.X, v.Y, v.Z); }

        public static Matrix Scaling(float sx, float sy, float sz)
        {
            Matrix m = Identity();
            m.M11 = sx; m.M22 = sy; m.M33 = sz;
            return m;
        }

        public static Matrix RotationX(float angle)
        {
            Matrix m = Identity();
            float c = (float)Math.Cos(angle), s = (float)Math.Sin(angle);
            m.M22 = c; m.M23 = s; m.M32 = -s; m.M33 = c;
            return m;
        }

        public static Matrix RotationZ(float angle)
        {
            Matrix m = Identity();
            float c = (float)Math.Cos(angle), s = (float)Math.Sin(angle);
            m.M11 = c; m.M12 = s; m.M21 = -s; m.M22 = c;
            return m;
        }

        /// <summary>Left-handed perspective projection from a vertical field of view.</summary>
        public static Matrix PerspectiveFovLH(float fieldOfViewY, float aspectRatio, float znearPlane, float zfarPlane)
        {
            Matrix m = new Matrix();
            float ys = (float)(1 / Math.Tan(fieldOfViewY / 2));
            m.M11 = ys / aspectRatio;
            m.M22 = ys;
            m.M33 = zfarPlane / (zfarPlane - znearPlane);
            m.M34 = 1;
            m.M43 = -znearPlane * zfarPlane / (zfarPlane - znearPlane);
            return m;
        }

        /// <summary>Left-handed view matrix looking from the eye at the target.</summary>
        public static Matrix LookAtLH(Vector3 cameraPosition, Vector3 cameraTarget, Vector3 cameraUpVector)
        {
            Vector3 z = Vector3.Normalize(new Vector3(cameraTarget.X - cameraPosition.X, cameraTarget.Y - cameraPosition.Y, cameraTarget.Z - cameraPosition.Z));
            Vector3 x = Vector3.Normalize(Vector3.Cross(cameraUpVector, z));
            Vector3 y = Vector3.Cross(z, x);
            Matrix m = Identity();
            m.M11 = x.X; m.M12 = y.X; m.M13 = z.X;
            m.M21 = x.Y; m.M22 = y.Y; m.M23 = z.Y;
            m.M31 = x.Z; m.M32 = y.Z; m.M33 = z.Z;
            m.M41 = -Vector3.Dot(x, cameraPosition);
            m.M42 = -Vector3.Dot(y, cameraPosition);
            m.M43 = -Vector3.Dot(z, cameraPosition);
            return m;
        }

        /// <summary>Inverse by Gauss-Jordan elimination with partial pivoting (a singular matrix gives NaNs).</summary>
        public static Matrix Invert(Matrix source)
        {
            float[,] a = source.ToArray(), r = Identity().ToArray();
            for (int c = 0; c < 4; c++)
            {
                int p = c;
                for (int i = c + 1; i < 4; i++) if (Math.Abs(a[i, c]) > Math.Abs(a[p, c])) p = i;
                for (int j = 0; j < 4; j++)
                {
                    float t = a[c, j]; a[c, j] = a[p, j]; a[p, j] = t;
                    t = r[c, j]; r[c, j] = r[p, j]; r[p, j] = t;
                }
                float d = a[c, c];
                for (int j = 0; j < 4; j++) { a[c, j] /= d; r[c, j] /= d; }
                for (int i = 0; i < 4; i++)
                {
                    if (i == c) continue;
                    float f = a[i, c];
                    for (int j = 0; j < 4; j++) { a[i, j] -= f * a[c, j]; r[i, j] -= f * r[c, j]; }
                }
            }
            return FromArray(r);
        }

        float[,] ToArray()
        {
            return new float[,] { { M11, M12, M13, M14 }, { M21, M22, M23, M24 }, { M31, M32, M33, M34 }, { M41, M42, M43, M44 } };
        }
        static Matrix FromArray(float[,] a)
        {
            Matrix m = new Matrix();
            m.M11 = a[0, 0]; m.M12 = a[0, 1]; m.M13 = a[0, 2]; m.M14 = a[0, 3];
            m.M21 = a[1, 0]; m.M22 = a[1, 1]; m.M23 = a[1, 2]; m.M24 = a[1, 3];
            m.M31 = a[2, 0]; m.M32 = a[2, 1]; m.M33 = a[2, 2]; m.M34 = a[2, 3];
            m.M41 = a[3, 0]; m.M42 = a[3, 1]; m.M43 = a[3, 2]; m.M44 = a[3, 3];
            return m;
        }
    }

    /// <summary>Vertex data handed out by a locked mesh.</summary>
    public class GraphicsStream : System.IO.MemoryStream { }
}
