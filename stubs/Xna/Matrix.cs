// Stand-in for XNA 4.0 (Microsoft.Xna.Framework): Matrix, row-vector convention (v·M, translation in
// M41..M43, A*B applies A first), right-handed, D3D clip depth 0..1.
using System;
using System.Globalization;

namespace Microsoft.Xna.Framework
{
    /// <summary>A 4x4 float matrix used with row vectors.</summary>
    [Serializable]
    public struct Matrix : IEquatable<Matrix>
    {
        /// <summary>
        /// The fields match XNA's, but XNA's Matrix also has the Right, Up, Forward, Backward and
        /// other direction properties, which this stub lacks. Code that reads them will not compile
        /// here, for example Forward, which XNA defines as (-M31, -M32, -M33).
        /// </summary>
        public float M11, M12, M13, M14;
        public float M21, M22, M23, M24;
        public float M31, M32, M33, M34;
        public float M41, M42, M43, M44;

        public Matrix(float m11, float m12, float m13, float m14,
                      float m21, float m22, float m23, float m24,
                      float m31, float m32, float m33, float m34,
                      float m41, float m42, float m43, float m44)
        {
            M11 = m11; M12 = m12; M13 = m13; M14 = m14;
            M21 = m21; M22 = m22; M23 = m23; M24 = m24;
            M31 = m31; M32 = m32; M33 = m33; M34 = m34;
            M41 = m41; M42 = m42; M43 = m43; M44 = m44;
        }

        public static Matrix Identity
        {
            get { return new Matrix(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1); }
        }

        public Vector3 Translation
        {
            get { return new Vector3(M41, M42, M43); }
            set { M41 = value.X; M42 = value.Y; M43 = value.Z; }
        }

        public static Matrix CreateTranslation(Vector3 position)
        {
            return CreateTranslation(position.X, position.Y, position.Z);
        }

        public static Matrix CreateTranslation(float xPosition, float yPosition, float zPosition)
        {
            Matrix m = Identity;
            m.M41 = xPosition;
            m.M42 = yPosition;
            m.M43 = zPosition;
            return m;
        }

        public static Matrix CreateScale(float scale)
        {
            return CreateScale(scale, scale, scale);
        }

        public static Matrix CreateScale(Vector3 scales)
        {
            return CreateScale(scales.X, scales.Y, scales.Z);
        }

        public static Matrix CreateScale(float xScale, float yScale, float zScale)
        {
            Matrix m = Identity;
            m.M11 = xScale;
            m.M22 = yScale;
            m.M33 = zScale;
            return m;
        }

        /// <summary>Counter-clockwise about +X when looking toward the origin: Y turns toward Z.</summary>
        public static Matrix CreateRotationX(float radians)
        {
            float c = (float)Math.Cos(radians), s = (float)Math.Sin(radians);
            Matrix m = Identity;
            m.M22 = c; m.M23 = s;
            m.M32 = -s; m.M33 = c;
            return m;
        }

        /// <summary>Counter-clockwise about +Y: Z turns toward X.</summary>
        public static Matrix CreateRotationY(float radians)
        {
            float c = (float)Math.Cos(radians), s = (float)Math.Sin(radians);
            Matrix m = Identity;
            m.M11 = c; m.M13 = -s;
            m.M31 = s; m.M33 = c;
            return m;
        }

        /// <summary>Counter-clockwise about +Z: X turns toward Y.</summary>
        public static Matrix CreateRotationZ(float radians)
        {
            float c = (float)Math.Cos(radians), s = (float)Math.Sin(radians);
            Matrix m = Identity;
            m.M11 = c; m.M12 = s;
            m.M21 = -s; m.M22 = c;
            return m;
        }

        public static Matrix CreateFromAxisAngle(Vector3 axis, float angle)
        {
            return CreateFromQuaternion(Quaternion.CreateFromAxisAngle(axis, angle));
        }

        /// <summary>The rotation of a unit quaternion; CreateFromQuaternion(a*b) = CreateFromQuaternion(b)*CreateFromQuaternion(a).</summary>
        public static Matrix CreateFromQuaternion(Quaternion quaternion)
        {
            float x = quaternion.X, y = quaternion.Y, z = quaternion.Z, w = quaternion.W;
            Matrix m = Identity;
            m.M11 = 1f - 2f * (y * y + z * z);
            m.M12 = 2f * (x * y + z * w);
            m.M13 = 2f * (x * z - y * w);
            m.M21 = 2f * (x * y - z * w);
            m.M22 = 1f - 2f * (x * x + z * z);
            m.M23 = 2f * (y * z + x * w);
            m.M31 = 2f * (x * z + y * w);
            m.M32 = 2f * (y * z - x * w);
            m.M33 = 1f - 2f * (x * x + y * y);
            return m;
        }

        /// <summary>Roll about Z first, then pitch about X, then yaw about Y.</summary>
        public static Matrix CreateFromYawPitchRoll(float yaw, float pitch, float roll)
        {
            return CreateFromQuaternion(Quaternion.CreateFromYawPitchRoll(yaw, pitch, roll));
        }

        /// <summary>Right-handed view matrix: the camera looks down its -Z.</summary>
        public static Matrix CreateLookAt(Vector3 cameraPosition, Vector3 cameraTarget, Vector3 cameraUpVector)
        {
            Vector3 z = Vector3.Normalize(cameraPosition - cameraTarget);
            Vector3 x = Vector3.Normalize(Vector3.Cross(cameraUpVector, z));
            Vector3 y = Vector3.Cross(z, x);
            return new Matrix(x.X, y.X, z.X, 0f,
                              x.Y, y.Y, z.Y, 0f,
                              x.Z, y.Z, z.Z, 0f,
                              -Vector3.Dot(x, cameraPosition), -Vector3.Dot(y, cameraPosition), -Vector3.Dot(z, cameraPosition), 1f);
        }

        /// <summary>Right-handed perspective projection with depth 0 at the near plane and 1 at the far plane.</summary>
        public static Matrix CreatePerspectiveFieldOfView(float fieldOfView, float aspectRatio, float nearPlaneDistance, float farPlaneDistance)
        {
            if (fieldOfView <= 0f || fieldOfView >= Math.PI)
                throw new ArgumentOutOfRangeException("fieldOfView");
            if (nearPlaneDistance <= 0f || farPlaneDistance <= 0f || nearPlaneDistance >= farPlaneDistance)
                throw new ArgumentOutOfRangeException("nearPlaneDistance");
            float yScale = 1f / (float)Math.Tan(fieldOfView * 0.5);
            Matrix m = new Matrix();
            m.M11 = yScale / aspectRatio;
            m.M22 = yScale;
            m.M33 = farPlaneDistance / (nearPlaneDistance - farPlaneDistance);
            m.M34 = -1f;
            m.M43 = nearPlaneDistance * farPlaneDistance / (nearPlaneDistance - farPlaneDistance);
            return m;
        }

        /// <summary>Places an object at position, its Forward along forward and its Up near up.</summary>
        public static Matrix CreateWorld(Vector3 position, Vector3 forward, Vector3 up)
        {
            Vector3 z = Vector3.Normalize(-forward);
            Vector3 x = Vector3.Normalize(Vector3.Cross(up, z));
            Vector3 y = Vector3.Cross(z, x);
            return new Matrix(x.X, x.Y, x.Z, 0f,
                              y.X, y.Y, y.Z, 0f,
                              z.X, z.Y, z.Z, 0f,
                              position.X, position.Y, position.Z, 1f);
        }

        /// <summary>The inverse matrix (by cofactors); a singular matrix gives non-finite values.</summary>
        public static Matrix Invert(Matrix matrix)
        {
            // XNA's Matrix also has Determinant, Transpose and Decompose; none exist in this stub,
            // so Invert is the only inverse operation.
            Matrix a = matrix;
            float s0 = a.M11 * a.M22 - a.M21 * a.M12, s1 = a.M11 * a.M23 - a.M21 * a.M13, s2 = a.M11 * a.M24 - a.M21 * a.M14;
            float s3 = a.M12 * a.M23 - a.M22 * a.M13, s4 = a.M12 * a.M24 - a.M22 * a.M14, s5 = a.M13 * a.M24 - a.M23 * a.M14;
            float c5 = a.M33 * a.M44 - a.M43 * a.M34, c4 = a.M32 * a.M44 - a.M42 * a.M34, c3 = a.M32 * a.M43 - a.M42 * a.M33;
            float c2 = a.M31 * a.M44 - a.M41 * a.M34, c1 = a.M31 * a.M43 - a.M41 * a.M33, c0 = a.M31 * a.M42 - a.M41 * a.M32;
            float inv = 1f / (s0 * c5 - s1 * c4 + s2 * c3 + s3 * c2 - s4 * c1 + s5 * c0);
            Matrix r;
            r.M11 = (a.M22 * c5 - a.M23 * c4 + a.M24 * c3) * inv;
            r.M12 = (-a.M12 * c5 + a.M13 * c4 - a.M14 * c3) * inv;
            r.M13 = (a.M42 * s5 - a.M43 * s4 + a.M44 * s3) * inv;
            r.M14 = (-a.M32 * s5 + a.M33 * s4 - a.M34 * s3) * inv;
            r.M21 = (-a.M21 * c5 + a.M23 * c2 - a.M24 * c1) * inv;
            r.M22 = (a.M11 * c5 - a.M13 * c2 + a.M14 * c1) * inv;
            r.M23 = (-a.M41 * s5 + a.M43 * s2 - a.M44 * s1) * inv;
            r.M24 = (a.M31 * s5 - a.M33 * s2 + a.M34 * s1) * inv;
            r.M31 = (a.M21 * c4 - a.M22 * c2 + a.M24 * c0) * inv;
            r.M32 = (-a.M11 * c4 + a.M12 * c2 - a.M14 * c0) * inv;
            r.M33 = (a.M41 * s4 - a.M42 * s2 + a.M44 * s0) * inv;
            r.M34 = (-a.M31 * s4 + a.M32 * s2 - a.M34 * s0) * inv;
            r.M41 = (-a.M21 * c3 + a.M22 * c1 - a.M23 * c0) * inv;
            r.M42 = (a.M11 * c3 - a.M12 * c1 + a.M13 * c0) * inv;
            r.M43 = (-a.M41 * s3 + a.M42 * s1 - a.M43 * s0) * inv;
            r.M44 = (a.M31 * s3 - a.M32 * s1 + a.M33 * s0) * inv;
            return r;
        }

        /// <summary>
        /// XNA also has the static Matrix.Multiply, ref/out overloads of the factory methods, and
        /// the +, - and scalar * operators. Only this matrix product exists here.
        /// </summary>
        public static Matrix operator *(Matrix a, Matrix b)
        {
            Matrix r;
            r.M11 = a.M11 * b.M11 + a.M12 * b.M21 + a.M13 * b.M31 + a.M14 * b.M41;
            r.M12 = a.M11 * b.M12 + a.M12 * b.M22 + a.M13 * b.M32 + a.M14 * b.M42;
            r.M13 = a.M11 * b.M13 + a.M12 * b.M23 + a.M13 * b.M33 + a.M14 * b.M43;
            r.M14 = a.M11 * b.M14 + a.M12 * b.M24 + a.M13 * b.M34 + a.M14 * b.M44;
            r.M21 = a.M21 * b.M11 + a.M22 * b.M21 + a.M23 * b.M31 + a.M24 * b.M41;
            r.M22 = a.M21 * b.M12 + a.M22 * b.M22 + a.M23 * b.M32 + a.M24 * b.M42;
            r.M23 = a.M21 * b.M13 + a.M22 * b.M23 + a.M23 * b.M33 + a.M24 * b.M43;
            r.M24 = a.M21 * b.M14 + a.M22 * b.M24 + a.M23 * b.M34 + a.M24 * b.M44;
            r.M31 = a.M31 * b.M11 + a.M32 * b.M21 + a.M33 * b.M31 + a.M34 * b.M41;
            r.M32 = a.M31 * b.M12 + a.M32 * b.M22 + a.M33 * b.M32 + a.M34 * b.M42;
            r.M33 = a.M31 * b.M13 + a.M32 * b.M23 + a.M33 * b.M33 + a.M34 * b.M43;
            r.M34 = a.M31 * b.M14 + a.M32 * b.M24 + a.M33 * b.M34 + a.M34 * b.M44;
            r.M41 = a.M41 * b.M11 + a.M42 * b.M21 + a.M43 * b.M31 + a.M44 * b.M41;
            r.M42 = a.M41 * b.M12 + a.M42 * b.M22 + a.M43 * b.M32 + a.M44 * b.M42;
            r.M43 = a.M41 * b.M13 + a.M42 * b.M23 + a.M43 * b.M33 + a.M44 * b.M43;
            r.M44 = a.M41 * b.M14 + a.M42 * b.M24 + a.M43 * b.M34 + a.M44 * b.M44;
            return r;
        }

        public static bool operator ==(Matrix a, Matrix b)
        {
            return a.M11 == b.M11 && a.M12 == b.M12 && a.M13 == b.M13 && a.M14 == b.M14
                && a.M21 == b.M21 && a.M22 == b.M22 && a.M23 == b.M23 && a.M24 == b.M24
                && a.M31 == b.M31 && a.M32 == b.M32 && a.M33 == b.M33 && a.M34 == b.M34
                && a.M41 == b.M41 && a.M42 == b.M42 && a.M43 == b.M43 && a.M44 == b.M44;
        }

        public static bool operator !=(Matrix a, Matrix b) { return !(a == b); }

        public bool Equals(Matrix other) { return this == other; }
        public override bool Equals(object obj) { return obj is Matrix && this == (Matrix)obj; }

        public override int GetHashCode()
        {
            return M11.GetHashCode() ^ M22.GetHashCode() ^ M33.GetHashCode() ^ M44.GetHashCode()
                ^ M41.GetHashCode() ^ M42.GetHashCode() ^ M43.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture,
                "{{ {{M11:{0} M12:{1} M13:{2} M14:{3}}} {{M21:{4} M22:{5} M23:{6} M24:{7}}} {{M31:{8} M32:{9} M33:{10} M34:{11}}} {{M41:{12} M42:{13} M43:{14} M44:{15}}} }}",
                M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44);
        }
    }
}
