using UnityEngine;

// A prefab and the place EnvironmentObjectSpawner instantiates it at.
[System.Serializable]
public class EnvironmentObject
{
	public GameObject envObject;
	public Transform envObjectPosition;
}
