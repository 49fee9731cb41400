// The JSON examples and the geometry helpers.
using System;
using RenleRa.Json.Examples;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LibraryTests
{
	[Fact]
	public void JsonExamplesRoundTripTheirModel()
	{
		Engine.Reset();
		new JNSimpleObjectSample().Sample();
		Assert.Equal(new[] { "4" }, Engine.Log.ToArray());

		Engine.Reset();
		new JNBsonSample().Sample();
		Assert.Equal(2, Engine.Log.Count);
		// The first log line carries the BSON bytes as Base64. A BSON document opens with its own
		// total length as a 32-bit integer, so the first four bytes must equal the array length.
		byte[] bson = Convert.FromBase64String(Engine.Log[0]);
		Assert.Equal(bson.Length, BitConverter.ToInt32(bson, 0));
		Assert.Equal("Simple Object", Engine.Log[1]);
	}

	[Fact]
	public void PointInsideTriangleAcceptsEdgesAndRejectsOutsideAndZeroArea()
	{
		Vector3 a = new Vector3(0, 0, 0), b = new Vector3(4, 0, 0), c = new Vector3(0, 0, 4);
		// The triangle lies in the y = 0 plane. The inside point sits 5 units above it and still
		// counts, and the swapped vertex order on the next call shows winding does not matter. The
		// outside point has x + z = 6, beyond the hypotenuse x + z = 4.
		Vector3 inside = new Vector3(1, 5, 1), outside = new Vector3(3, 0, 3), onEdge = new Vector3(2, 0, 0);
		Assert.True(Tools.IsPointInsideTriangle(ref inside, ref a, ref b, ref c));
		Assert.True(Tools.IsPointInsideTriangle(ref inside, ref a, ref c, ref b));
		Assert.False(Tools.IsPointInsideTriangle(ref outside, ref a, ref b, ref c));
		Assert.True(Tools.IsPointInsideTriangle(ref onEdge, ref a, ref b, ref c));
		// With a, b and (8,0,0) on one line the triangle has zero area, so even a point on that
		// line is rejected.
		Vector3 collinear = new Vector3(8, 0, 0);
		Assert.False(Tools.IsPointInsideTriangle(ref onEdge, ref a, ref b, ref collinear));
	}

	[Fact]
	public void UtilityFunctionsWrapAnglesAndRemapValues()
	{
		// From 350 to 10 degrees the result is +20, not -340, so the yaw difference is wrapped.
		Vector3 between = UtilityFunctions.eulerAnglesBetween(Quaternion.Euler(0, 350, 0), Quaternion.Euler(0, 10, 0));
		Assert.Equal(20f, between.y, 3);
		// Maps 5 from the range 0..10 onto 0..100: halfway along gives 50.
		Assert.Equal(50f, UtilityFunctions.scale(0, 10, 0, 100, 5));
		// The sign gives the side. Relative to forward, right comes out as +90 and left as -90.
		Assert.Equal(90f, UtilityFunctions.calculateAngle(Vector3.zero, Vector3.forward, Vector3.right), 3);
		Assert.Equal(-90f, UtilityFunctions.calculateAngle(Vector3.zero, Vector3.forward, Vector3.left), 3);
	}
}
