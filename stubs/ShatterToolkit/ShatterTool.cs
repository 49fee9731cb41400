// Stand-in for the ShatterToolkit asset's ShatterTool: splits its object into whole clones (no mesh work) and removes the original.
using UnityEngine;

public class ShatterTool : MonoBehaviour
{
	// Set once the object has split, and on its pieces, which do not split again.
	[System.NonSerialized] bool shattered;

	public void Shatter(Vector3 point) { MakePieces(2); }

	public void Split(Plane[] planes) { MakePieces(2 * planes.Length); }

	void MakePieces(int count)
	{
		if (shattered || count == 0 || !this) return;
		for (int i = 0; i < count; i++)
		{
			GameObject piece = Instantiate(gameObject, transform.position, transform.rotation, transform.parent);
			piece.GetComponent<ShatterTool>().shattered = true;
		}
		shattered = true;
		Destroy(gameObject);
	}
}
