/*
 * Animates the mesh as waves each frame, raising every vertex's y by a sine of time plus its own
 * coordinates, scaled by 10.
 */
using UnityEngine;

public class WavesGenerator : MonoBehaviour {

	
		
	private Vector3[] baseHeight;
	
	float scale = 10.0f;
	float speed = 1.0f;
	// Update is called once per frame
	void Update () {
		
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		
		// The original vertices are cached once, so each frame's offsets start from them and never
		// accumulate.
		if(baseHeight == null)
			baseHeight = mesh.vertices;
		
		Vector3[] verticies = new Vector3[baseHeight.Length];
		
		for(int i=0;i<verticies.Length;i++)
		{
			Vector3 vertex = baseHeight[i];
			vertex.y += Mathf.Sin(Time.time * speed + baseHeight[i].x + 
			baseHeight[i].y + baseHeight[i].z) * scale;
			
			verticies[i] = vertex;
		}
		
		mesh.vertices = verticies;
		mesh.RecalculateNormals(); 
	}
	
	
}
