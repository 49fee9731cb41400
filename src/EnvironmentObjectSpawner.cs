/*
 * In Awake, creates each EnvironmentObject's prefab at its marker's position and rotation,
 * grouping every copy under one new EnvironmentObjects object.
 */
using UnityEngine;

public class EnvironmentObjectSpawner : MonoBehaviour {

	[SerializeField]
	private EnvironmentObject[] obj;

	void Awake() {
		GameObject parent = new GameObject ("EnvironmentObjects");
		for (int i = 0; i < obj.Length; i++) {
			GameObject tempObject = Instantiate (obj [i].envObject, obj [i].envObjectPosition.position, obj [i].envObjectPosition.rotation) as GameObject;
			tempObject.transform.parent = parent.transform;
		}
	}
}
