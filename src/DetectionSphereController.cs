/*
 * Holds a fixed table of detection flags for level numbers 0 to 9, built by
 * SetDetectionDictionary. CheckDetectionStatus looks a level up and needs that table built first.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class DetectionSphereController : MonoBehaviour {


	private Dictionary<int , bool> detectionDictionary;


	void Awake()
	{
	}

	private void SetDetectionDictionary()
	{
		detectionDictionary = new Dictionary<int, bool>();
		
		// Only levels 0 to 9 are keys, so CheckDetectionStatus throws KeyNotFoundException for any
		// other level number.
		detectionDictionary.Add(0 , true);
		detectionDictionary.Add(1 , true);
		detectionDictionary.Add(2 , false);
		detectionDictionary.Add(3 , false);
		detectionDictionary.Add(4 , false);
		detectionDictionary.Add(5 , true);
		detectionDictionary.Add(6 , true);
		detectionDictionary.Add(7 , true);
		detectionDictionary.Add(8 , true);
		detectionDictionary.Add(9 , true);

	}

	private bool CheckDetectionStatus(int levelNumber)
	{
		return detectionDictionary[levelNumber];
	}



}
