// Stand-in for XNA 4.0 (Microsoft.Xna.Framework): Quaternion, Hamilton product; q1*q2 rotates by q2 first,
// so Matrix.CreateFromQuaternion(a*b) = Matrix.CreateFromQuaternion(b)*Matrix.CreateFromQuaternion(a).
using System;
using System.ComponentModel;
using System.Globalization;

namespace Microsoft.Xna.Framework
{
    /// <summary>A rotation quaternion (X, Y, Z vector part, W scalar part).</summary>
    [Serializable]
    [TypeConverter(typeof(QuaternionConverter))]
    public struct Quaternion : IEquatable<Quaternion>
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public Quaternion(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        public Quaternion(Vector3 vectorPart, float scalarPart)
        {
            X = vectorPart.X;
            Y = vectorPart.Y;
            Z = vectorPart.Z;
            W = scalarPart;
        }

        /// <summary>
        /// XNA's Quaternion also has Normalize, Conjugate, Length, Dot, Slerp, Lerp, Concatenate
        /// and the binary +, - and scalar * operators. Only unary negation and the product exist in
        /// this stub.
        /// </summary>
        public static Quaternion Identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        public float LengthSquared()
        {
            return X * X + Y * Y + Z * Z + W * W;
        }

        /// <summary>The conjugate divided by the squared length.</summary>
        public static Quaternion Inverse(Quaternion quaternion)
        {
            float inv = 1f / quaternion.LengthSquared();
            return new Quaternion(-quaternion.X * inv, -quaternion.Y * inv, -quaternion.Z * inv, quaternion.W * inv);
        }

        /// <summary>Counter-clockwise rotation by angle radians about the (unit) axis.</summary>
        public static Quaternion CreateFromAxisAngle(Vector3 axis, float angle)
        {
            float s = (float)Math.Sin(angle * 0.5), c = (float)Math.Cos(angle * 0.5);
            return new Quaternion(axis.X * s, axis.Y * s, axis.Z * s, c);
        }

        /// <summary>Roll about Z first, then pitch about X, then yaw about Y.</summary>
        public static Quaternion CreateFromYawPitchRoll(float yaw, float pitch, float roll)
        {
            return CreateFromAxisAngle(Vector3.UnitY, yaw) * CreateFromAxisAngle(Vector3.UnitX, pitch) * CreateFromAxisAngle(Vector3.UnitZ, roll);
        }

        /// <summary>The unit quaternion of the rotation part of a matrix; the inverse of Matrix.CreateFromQuaternion.</summary>
        public static Quaternion CreateFromRotationMatrix(Matrix matrix)
        {
            Matrix m = matrix;
            float trace = m.M11 + m.M22 + m.M33;
            Quaternion q;
            if (trace > 0f)
            {
                float s = (float)Math.Sqrt(trace + 1f) * 2f;
                q = new Quaternion((m.M23 - m.M32) / s, (m.M31 - m.M13) / s, (m.M12 - m.M21) / s, 0.25f * s);
            }
            else if (m.M11 >= m.M22 && m.M11 >= m.M33)
            {
                float s = (float)Math.Sqrt(1f + m.M11 - m.M22 - m.M33) * 2f;
                q = new Quaternion(0.25f * s, (m.M12 + m.M21) / s, (m.M13 + m.M31) / s, (m.M23 - m.M32) / s);
            }
            else if (m.M22 > m.M33)
            {
                float s = (float)Math.Sqrt(1f + m.M22 - m.M11 - m.M33) * 2f;
                q = new Quaternion((m.M12 + m.M21) / s, 0.25f * s, (m.M23 + m.M32) / s, (m.M31 - m.M13) / s);
            }
            else
            {
                float s = (float)Math.Sqrt(1f + m.M33 - m.M11 - m.M22) * 2f;
                q = new Quaternion((m.M13 + m.M31) / s, (m.M23 + m.M32) / s, 0.25f * s, (m.M12 - m.M21) / s);
            }
            return q;
        }

        /// <summary>The Hamilton product.</summary>
        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.W * b.X + a.X * b.W + a.Y * b.Z - a.Z * b.Y,
                                  a.W * b.Y - a.X * b.Z + a.Y * b.W + a.Z * b.X,
                                  a.W * b.Z + a.X * b.Y - a.Y * b.X + a.Z * b.W,
                                  a.W * b.W - a.X * b.X - a.Y * b.Y - a.Z * b.Z);
        }

        public static Quaternion operator -(Quaternion a) { return new Quaternion(-a.X, -a.Y, -a.Z, -a.W); }
        public static bool operator ==(Quaternion a, Quaternion b) { return a.X == b.X && a.Y == b.Y && a.Z == b.Z && a.W == b.W; }
        public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }

        public bool Equals(Quaternion other) { return this == other; }
        public override bool Equals(object obj) { return obj is Quaternion && this == (Quaternion)obj; }
        public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919) ^ (W.GetHashCode() * 31); }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{{X:{0} Y:{1} Z:{2} W:{3}}}", X, Y, Z, W);
        }
    }

    /// <summary>
    /// XNA's QuaternionConverter is public and lives in Microsoft.Xna.Framework.Design. This one is
    /// internal and sits in Microsoft.Xna.Framework, so code that names the XNA type will not find
    /// it.
    /// </summary>
    internal class QuaternionConverter : MemberwiseConverter
    {
        public QuaternionConverter() : base(typeof(Quaternion), "X", "Y", "Z", "W") { }
    }
}
