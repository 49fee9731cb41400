/*
 * Tests whether a point lies in a triangle by checking, for each edge, that the point's triple
 * product with the triangle normal is non-negative.
 */
using UnityEngine;

public static class Tools
{

    public static bool IsPointInsideTriangle(
        ref Vector3 point,
        ref Vector3 triangle0,
        ref Vector3 triangle1,
        ref Vector3 triangle2)
    {

        // The normal's direction follows the vertex winding, so the test works for either winding.
        Vector3 triangleNormal = Vector3.Cross(triangle1 - triangle0, triangle2 - triangle0);
        return IsPointInsideTriangle(ref point, ref triangle0, ref triangle1, ref triangle2, ref triangleNormal);
    }

    /// <summary>
    /// A supplied normal must point the same way as cross(t1−t0, t2−t0), or interior points yield
    /// negative dots and return false.
    /// </summary>
    public static bool IsPointInsideTriangle(
        ref Vector3 point,
        ref Vector3 triangle0,
        ref Vector3 triangle1,
        ref Vector3 triangle2,
        ref Vector3 triangleNormal)
    {

        // Zero-area triangles (coincident or collinear vertices) always return false.
        if (Vector3.Cross(triangle1 - triangle0, triangle2 - triangle0) == Vector3.zero)
        {
            return false;
        }

        Vector3 p0 = triangle0 - point;
        Vector3 p1 = triangle1 - point;
        Vector3 p2 = triangle2 - point;

        // Points on an edge give zero and count as inside. Shifting the point along the normal
        // leaves each triple product unchanged, so off-plane points are judged by their projection
        // onto the plane.
        if (Vector3.Dot(Vector3.Cross(p0, p1), triangleNormal) < 0f ||
            Vector3.Dot(Vector3.Cross(p1, p2), triangleNormal) < 0f ||
            Vector3.Dot(Vector3.Cross(p2, p0), triangleNormal) < 0f)
        {

            return false;
        }

        return true;
    }

}
