// Stand-in for Unity's math types (UnityEngine): real results, written for this project's callers.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2(0f, 0f); } }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator *(float d, Vector2 a) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ")"; }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }
		public static Vector3 left { get { return new Vector3(-1f, 0f, 0f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public static Vector3 back { get { return new Vector3(0f, 0f, -1f); } }

		public float magnitude { get { return (float)Math.Sqrt((double)x * x + (double)y * y + (double)z * z); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public Vector3 normalized { get { return Normalize(this); } }

		public void Set(float newX, float newY, float newZ) { x = newX; y = newY; z = newZ; }

		public static Vector3 Normalize(Vector3 v)
		{
			float mag = v.magnitude;
			return mag > 1e-5f ? v / mag : zero;
		}

		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 delta = target - current;
			float sqrDist = delta.sqrMagnitude;
			if (sqrDist == 0f || (maxDistanceDelta >= 0f && sqrDist <= maxDistanceDelta * maxDistanceDelta))
				return target;
			float dist = (float)Math.Sqrt(sqrDist);
			return current + delta / dist * maxDistanceDelta;
		}

		// Unsigned angle in degrees, 0..180.
		public static float Angle(Vector3 from, Vector3 to)
		{
			double denom = Math.Sqrt((double)from.sqrMagnitude * to.sqrMagnitude);
			if (denom < 1e-15) return 0f;
			double cos = Dot(from, to) / denom;
			if (cos > 1.0) cos = 1.0;
			if (cos < -1.0) cos = -1.0;
			return (float)(Math.Acos(cos) * (180.0 / Math.PI));
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 9.99999944E-11f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

		public override bool Equals(object other)
		{
			if (!(other is Vector3)) return false;
			Vector3 v = (Vector3)other;
			return x.Equals(v.x) && y.Equals(v.y) && z.Equals(v.z);
		}

		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2); }

		public override string ToString()
		{
			return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")";
		}
	}

	// Unit quaternion; Euler angles are in degrees and applied Z, then X, then Y (q = Y * X * Z).
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		public Vector3 eulerAngles
		{
			get { return ToEuler(this); }
			set { this = Euler(value); }
		}

		public static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			double mag = Math.Sqrt((double)axis.x * axis.x + (double)axis.y * axis.y + (double)axis.z * axis.z);
			if (mag < 1e-6) return identity;
			double half = angle * (Math.PI / 360.0);
			double s = Math.Sin(half) / mag;
			return new Quaternion((float)(axis.x * s), (float)(axis.y * s), (float)(axis.z * s), (float)Math.Cos(half));
		}

		public static Quaternion Euler(float x, float y, float z)
		{
			double hx = x * (Math.PI / 360.0), hy = y * (Math.PI / 360.0), hz = z * (Math.PI / 360.0);
			double sx = Math.Sin(hx), cx = Math.Cos(hx);
			double sy = Math.Sin(hy), cy = Math.Cos(hy);
			double sz = Math.Sin(hz), cz = Math.Cos(hz);
			// qY * qX * qZ written out.
			return new Quaternion(
				(float)(cy * sx * cz + sy * cx * sz),
				(float)(sy * cx * cz - cy * sx * sz),
				(float)(cy * cx * sz - sy * sx * cz),
				(float)(cy * cx * cz + sy * sx * sz));
		}

		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

		static Vector3 ToEuler(Quaternion q)
		{
			double qx = q.x, qy = q.y, qz = q.z, qw = q.w;
			double n = Math.Sqrt(qx * qx + qy * qy + qz * qz + qw * qw);
			if (n < 1e-12) return Vector3.zero;
			qx /= n; qy /= n; qz /= n; qw /= n;
			// Rotation matrix elements used by the Y * X * Z decomposition.
			double m00 = 1 - 2 * (qy * qy + qz * qz);
			double m02 = 2 * (qx * qz + qw * qy);
			double m10 = 2 * (qx * qy + qw * qz);
			double m11 = 1 - 2 * (qx * qx + qz * qz);
			double m12 = 2 * (qy * qz - qw * qx);
			double m20 = 2 * (qx * qz - qw * qy);
			double m22 = 1 - 2 * (qx * qx + qy * qy);
			double sinX = -m12;
			if (sinX > 1) sinX = 1;
			if (sinX < -1) sinX = -1;
			double ex = Math.Asin(sinX), ey, ez;
			if (Math.Abs(sinX) < 1.0 - 1e-12)
			{
				ey = Math.Atan2(m02, m22);
				ez = Math.Atan2(m10, m11);
			}
			else
			{
				ey = Math.Atan2(-m20, m00);
				ez = 0;
			}
			const double toDeg = 180.0 / Math.PI;
			return new Vector3(WrapDegrees(ex * toDeg), WrapDegrees(ey * toDeg), WrapDegrees(ez * toDeg));
		}

		static float WrapDegrees(double d)
		{
			float f = (float)(d % 360.0);
			if (f < 0f) f += 360f;
			if (f >= 360f || f == 0f) f = 0f;
			return f;
		}

		public static Quaternion Inverse(Quaternion q)
		{
			float n = Dot(q, q);
			if (n < 1e-20f) return q;
			float inv = 1f / n;
			return new Quaternion(-q.x * inv, -q.y * inv, -q.z * inv, q.w * inv);
		}

		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
		{
			Vector3 f = fromDirection.normalized, t = toDirection.normalized;
			if (f == Vector3.zero || t == Vector3.zero) return identity;
			float d = Vector3.Dot(f, t);
			if (d >= 1f - 1e-6f) return identity;
			if (d <= -1f + 1e-6f)
			{
				Vector3 axis = Vector3.Cross(Vector3.right, f);
				if (axis.sqrMagnitude < 1e-6f) axis = Vector3.Cross(Vector3.up, f);
				return AngleAxis(180f, axis);
			}
			Vector3 c = Vector3.Cross(f, t);
			return Normalized(new Quaternion(c.x, c.y, c.z, 1f + d));
		}

		public static Quaternion LookRotation(Vector3 forward) { return LookRotation(forward, Vector3.up); }

		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			Vector3 f = forward.normalized;
			// A zero forward vector gives identity silently here, while Unity also logs that the
			// look rotation viewing vector is zero.
			if (f == Vector3.zero) return identity;
			Vector3 r = Vector3.Cross(upwards, f).normalized;
			if (r == Vector3.zero) return FromToRotation(Vector3.forward, f);
			Vector3 u = Vector3.Cross(f, r);
			// Basis columns: right, up, forward.
			double m00 = r.x, m01 = u.x, m02 = f.x;
			double m10 = r.y, m11 = u.y, m12 = f.y;
			double m20 = r.z, m21 = u.z, m22 = f.z;
			double trace = m00 + m11 + m22;
			double qx, qy, qz, qw;
			if (trace > 0)
			{
				double s = Math.Sqrt(trace + 1.0) * 2;
				qw = 0.25 * s; qx = (m21 - m12) / s; qy = (m02 - m20) / s; qz = (m10 - m01) / s;
			}
			else if (m00 > m11 && m00 > m22)
			{
				double s = Math.Sqrt(1.0 + m00 - m11 - m22) * 2;
				qw = (m21 - m12) / s; qx = 0.25 * s; qy = (m01 + m10) / s; qz = (m02 + m20) / s;
			}
			else if (m11 > m22)
			{
				double s = Math.Sqrt(1.0 + m11 - m00 - m22) * 2;
				qw = (m02 - m20) / s; qx = (m01 + m10) / s; qy = 0.25 * s; qz = (m12 + m21) / s;
			}
			else
			{
				double s = Math.Sqrt(1.0 + m22 - m00 - m11) * 2;
				qw = (m10 - m01) / s; qx = (m02 + m20) / s; qy = (m12 + m21) / s; qz = 0.25 * s;
			}
			return Normalized(new Quaternion((float)qx, (float)qy, (float)qz, (float)qw));
		}

		static Quaternion Normalized(Quaternion q)
		{
			float n = (float)Math.Sqrt(Dot(q, q));
			if (n < 1e-10f) return identity;
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		// Normalised linear interpolation along the shorter path; t clamped to 0..1.
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			if (Dot(a, b) < 0f) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
			return Normalized(new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return SlerpUnclamped(a, b, Mathf.Clamp01(t)); }

		static Quaternion SlerpUnclamped(Quaternion a, Quaternion b, float t)
		{
			double dot = Dot(a, b);
			if (dot < 0) { dot = -dot; b = new Quaternion(-b.x, -b.y, -b.z, -b.w); }
			double wa, wb;
			if (dot > 0.9995)
			{
				wa = 1 - t; wb = t;
			}
			else
			{
				double theta = Math.Acos(dot);
				double sin = Math.Sin(theta);
				wa = Math.Sin((1 - t) * theta) / sin;
				wb = Math.Sin(t * theta) / sin;
			}
			return Normalized(new Quaternion((float)(a.x * wa + b.x * wb), (float)(a.y * wa + b.y * wb), (float)(a.z * wa + b.z * wb), (float)(a.w * wa + b.w * wb)));
		}

		public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
		{
			float angle = Angle(from, to);
			if (angle == 0f) return to;
			return SlerpUnclamped(from, to, Math.Min(1f, maxDegreesDelta / angle));
		}

		// Angle in degrees between two rotations, 0..180.
		public static float Angle(Quaternion a, Quaternion b)
		{
			float dot = Math.Min(Math.Abs(Dot(a, b)), 1f);
			return dot > 1f - 1e-6f ? 0f : (float)(Math.Acos(dot) * 2.0 * (180.0 / Math.PI));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			float x2 = q.x * 2f, y2 = q.y * 2f, z2 = q.z * 2f;
			float xx = q.x * x2, yy = q.y * y2, zz = q.z * z2;
			float xy = q.x * y2, xz = q.x * z2, yz = q.y * z2;
			float wx = q.w * x2, wy = q.w * y2, wz = q.w * z2;
			return new Vector3(
				(1f - (yy + zz)) * v.x + (xy - wz) * v.y + (xz + wy) * v.z,
				(xy + wz) * v.x + (1f - (xx + zz)) * v.y + (yz - wx) * v.z,
				(xz - wy) * v.x + (yz + wx) * v.y + (1f - (xx + yy)) * v.z);
		}

		public static bool operator ==(Quaternion a, Quaternion b) { return Dot(a, b) > 1f - 1e-6f; }
		public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }

		public override bool Equals(object other)
		{
			if (!(other is Quaternion)) return false;
			Quaternion q = (Quaternion)other;
			return x.Equals(q.x) && y.Equals(q.y) && z.Equals(q.z) && w.Equals(q.w);
		}

		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1); }

		public override string ToString()
		{
			return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ", " + w.ToString("F1") + ")";
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = (float)(Math.PI / 180.0);
		public const float Rad2Deg = (float)(180.0 / Math.PI);

		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int i) { return Math.Abs(i); }
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }
		public static float Sign(float f) { return f >= 0f ? 1f : -1f; }
		public static float Round(float f) { return (float)Math.Round(f); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }

		public static float Clamp(float value, float min, float max) { return value < min ? min : (value > max ? max : value); }
		public static int Clamp(int value, int min, int max) { return value < min ? min : (value > max ? max : value); }
		public static float Clamp01(float value) { return value < 0f ? 0f : (value > 1f ? 1f : value); }

		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

		public static float MoveTowards(float current, float target, float maxDelta)
		{
			if (Math.Abs(target - current) <= maxDelta) return target;
			return current + Sign(target - current) * maxDelta;
		}

		public static float LerpAngle(float a, float b, float t)
		{
			float delta = Repeat(b - a, 360f);
			if (delta > 180f) delta -= 360f;
			return a + delta * Clamp01(t);
		}
		public static float Repeat(float t, float length)
		{
			return Clamp(t - (float)Math.Floor(t / length) * length, 0f, length);
		}
	}

	public static class Random
	{
		static System.Random rng = new System.Random();

		/// <summary>
		/// Seeds System.Random, so a given seed yields a different sequence of numbers than the
		/// same seed gives in Unity.
		/// </summary>
		public static void InitState(int seed) { rng = new System.Random(seed); }

		// Uniform in [0, 1], both ends included.
		public static float value { get { return rng.Next(0, 16777217) / 16777216f; } }

		// Inclusive of both ends.
		public static float Range(float minInclusive, float maxInclusive) { return minInclusive + (maxInclusive - minInclusive) * value; }

		// Upper bound excluded; returns min when min == max.
		public static int Range(int minInclusive, int maxExclusive)
		{
			if (minInclusive == maxExclusive) return minInclusive;
			if (minInclusive < maxExclusive) return rng.Next(minInclusive, maxExclusive);
			return rng.Next(maxExclusive + 1, minInclusive + 1);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1f; }

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
		public static Color clear { get { return new Color(0f, 0f, 0f, 0f); } }

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public override string ToString()
		{
			return "RGBA(" + r.ToString("F3") + ", " + g.ToString("F3") + ", " + b.ToString("F3") + ", " + a.ToString("F3") + ")";
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Ray
	{
		Vector3 m_Origin;
		Vector3 m_Direction;

		public Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction.normalized; }

		public Vector3 origin { get { return m_Origin; } set { m_Origin = value; } }
		public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }
	}

	// Points p on the plane satisfy Dot(normal, p) + distance == 0.
	public struct Plane
	{
		Vector3 m_Normal;
		float m_Distance;

		public Plane(Vector3 inNormal, Vector3 inPoint)
		{
			m_Normal = inNormal.normalized;
			m_Distance = -Vector3.Dot(m_Normal, inPoint);
		}

		public Plane(Vector3 a, Vector3 b, Vector3 c)
		{
			m_Normal = Vector3.Cross(b - a, c - a).normalized;
			m_Distance = -Vector3.Dot(m_Normal, a);
		}

		public Vector3 normal { get { return m_Normal; } set { m_Normal = value; } }
		public float distance { get { return m_Distance; } set { m_Distance = value; } }
	}
}
