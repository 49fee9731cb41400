/*
 * Runs location challenges: each area has a list of objective IDs, and a saved counter in
 * UserPrefs picks the current one. startLocationChallenge reads that counter, hides the area
 * markers, and starts the HUD timer and hint arrow. ChallengeManagerInterface then reports each
 * reached objective to updateChallenge, which on a match advances or randomizes the counter, plays
 * success feedback, shows the areas again and saves. State is shared through static Variables and
 * UserPrefs fields, and hideChallenges must have set Variables.isChallengeOn before any report
 * counts.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChallengeManager : SingletonForScripts<ChallengeManager>
{
	public GameObject challengeAreas;
	/// <summary>
	/// Indexed first by area, then by that area's challenge counter; each entry is the objective ID
	/// that finishes that challenge.
	/// </summary>
	List<int>[] challengeList;
	/// <summary>
	/// Copied from the area's UserPrefs counter when a challenge starts, and not refreshed when
	/// updateChallenge advances that counter; the next start reads the new value.
	/// </summary>
	int selectedChallenge;
	ArrowDirectionController challangeArrow;

	void Start()
	{
		// Loading first makes the saved counters and randomize flags current before any challenge
		// can start.
		UserPrefs.Load ();
		challangeArrow = FindObjectOfType<ArrowDirectionController> ();

		// Twelve lists are built even though only areas with an ARROW_TARGETS entry get any IDs;
		// the rest stay empty.
		challengeList = new List<int>[12];

		for (int i = 0; i < 12; i++) {
			challengeList[i] = new List<int>();
			loadChallenge(i);
		}
	}

	/// <summary>
	/// Area IDs 0 to 5 each map to their own counter and flag; any other ID sets neither, so the
	/// previous selectedChallenge and Variables.currentChallengeArea carry over, while the areas
	/// are still hidden and the timer and arrow are still started.
	/// </summary>
	public void startLocationChallenge(int areaID){
		if (areaID.Equals (0)) {
						selectedChallenge = UserPrefs.currentChallenge1;
						Variables.currentChallengeArea = 0;
						Variables.isChallenge1On = true;
				} else if (areaID.Equals (1)) {
						selectedChallenge = UserPrefs.currentChallenge2;
						Variables.currentChallengeArea = 1;
						Variables.isChallenge2On = true;
				} else if (areaID.Equals (2)) {
						selectedChallenge = UserPrefs.currentChallenge3;
						Variables.currentChallengeArea = 2;
						Variables.isChallenge3On = true;
				} else if (areaID.Equals (3)) {
						selectedChallenge = UserPrefs.currentChallenge4;
						Variables.currentChallengeArea = 3;
						Variables.isChallenge4On = true;
				} else if (areaID.Equals (4)) {
						selectedChallenge = UserPrefs.currentChallenge5;
						Variables.currentChallengeArea =4;
						Variables.isChallenge5On = true;
				} else if (areaID.Equals (5)) {
						selectedChallenge = UserPrefs.currentChallenge6;
						Variables.currentChallengeArea = 5;
						Variables.isChallenge6On = true;
				}

				Variables.selectedChallengeID = selectedChallenge;
				// hideChallenges is what sets Variables.isChallengeOn, without which
				// updateChallenge ignores every report.
				hideChallenges ();
				// The HUD is found by its "Hud" tag on each start, so that object must exist and
				// carry EventHandler.
				GameObject.FindWithTag("Hud").GetComponent<EventHandler>().setChallengeTimer();
				challangeArrow.EnableHintArrow ();
	}

	void loadChallenge(int challengeNumber)
	{
		// Each ARROW_TARGETS entry is a string array parsed with int.Parse, so a non-numeric entry
		// throws FormatException here during Start.
		if (challengeNumber < Constants.ARROW_TARGETS.Length) challengeList[challengeNumber].AddRange(System.Array.ConvertAll(Constants.ARROW_TARGETS[challengeNumber], int.Parse));
		switch (challengeNumber) {
		case 0:
			break;

		case 1:
			break;

		case 2:
			break;

		case 3:
			break;

		case 4:
			break;

		case 5:
			break;
		}
	}

	public void hideChallenges()
	{
		Variables.isChallengeOn = true;
		challengeAreas.SetActive (false);
	}

	public void showChallenges () 
	{
		Variables.isChallengeOn = false;
		Variables.isChallenge1On = false;
		Variables.isChallenge2On = false;
		Variables.isChallenge3On = false;
		Variables.isChallenge4On = false;
		Variables.isChallenge5On = false;
		Variables.isChallenge6On = false;
		
		challengeAreas.SetActive (true);
		challangeArrow.HideArrow ();
	}

	/// <summary>
	/// A report counts only while a challenge is on and the objective equals the current target;
	/// selectedChallenge must be below that area's list count, or the List indexer throws.
	/// </summary>
	public void updateChallenge(int objectiveID)
	{
		if (Variables.isChallengeOn == true && 
		    challengeList [Variables.currentChallengeArea] [selectedChallenge] == objectiveID) 
		{
						// In order mode the counter steps forward; once it reaches the list length
						// the area switches to random mode for good. Example: area 0 with 3
						// targets and counter 2: the counter becomes 3, 3 >= 3, so the flag is set
						// and randomizeChallenge picks 0 to 3.
						if (Variables.currentChallengeArea == 0) {
								if (!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea]) {
										UserPrefs.currentChallenge1++;
										if (UserPrefs.currentChallenge1 >= challengeList [Variables.currentChallengeArea].Count) {
												UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
												randomizeChallenge (0);
										}
								} else {
										randomizeChallenge (0);
								}
						} else if (Variables.currentChallengeArea == 1) {
								if (!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea]) {
										UserPrefs.currentChallenge2++;
										if (UserPrefs.currentChallenge2 >= challengeList [Variables.currentChallengeArea].Count) {
												UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
												randomizeChallenge (1);
										}
								} else {
										randomizeChallenge (1);
								}
						} else if (Variables.currentChallengeArea == 2) {
								if (!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea]) {
										UserPrefs.currentChallenge3++;
										if (UserPrefs.currentChallenge3 >= challengeList [Variables.currentChallengeArea].Count) {
												UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
												randomizeChallenge (2);
										}
								} else {
										randomizeChallenge (2);
								}
						} else if (Variables.currentChallengeArea == 3) {
								if (!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea]) {
										UserPrefs.currentChallenge4++;
										if (UserPrefs.currentChallenge4 >= challengeList [Variables.currentChallengeArea].Count) {
												UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
												randomizeChallenge (3);
										}
								} else {
										randomizeChallenge (3);
								}
						} else if (Variables.currentChallengeArea == 5) {
								if (!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea]) {
										UserPrefs.currentChallenge6++;
										if (UserPrefs.currentChallenge6 >= challengeList [Variables.currentChallengeArea].Count) {
												UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
												randomizeChallenge (5);
										}
								} else {
										randomizeChallenge (5);
								}
						}
						else if (Variables.currentChallengeArea == 6) {
								if (!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea]) {
										UserPrefs.currentChallenge7++;
										if (UserPrefs.currentChallenge7 >= challengeList [Variables.currentChallengeArea].Count) {
												UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
												randomizeChallenge (6);
										}
								} else {
										randomizeChallenge (6);
								}
						}
						else if (Variables.currentChallengeArea == 7) {
								if (!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea]) {
										UserPrefs.currentChallenge8++;
										if (UserPrefs.currentChallenge8 >= challengeList [Variables.currentChallengeArea].Count) {
												UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
												randomizeChallenge (7);
										}
								} else {
										randomizeChallenge (7);
								}
						}
						else if (Variables.currentChallengeArea == 8) {
								if (!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea]) {
										UserPrefs.currentChallenge9++;
										if (UserPrefs.currentChallenge9 >= challengeList [Variables.currentChallengeArea].Count) {
												UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
												randomizeChallenge (8);
										}
								} else {
										randomizeChallenge (8);
								}
						}
						else if (Variables.currentChallengeArea == 9) {
								if (!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea]) {
										UserPrefs.currentChallenge10++;
										if (UserPrefs.currentChallenge10 >= challengeList [Variables.currentChallengeArea].Count) {
												UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
												randomizeChallenge (9);
										}
								} else {
										randomizeChallenge (9);
								}
						}
						else if (Variables.currentChallengeArea == 10) {
								if (!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea]) {
										UserPrefs.currentChallenge11++;
										if (UserPrefs.currentChallenge11 >= challengeList [Variables.currentChallengeArea].Count) {
												UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
												randomizeChallenge (10);
										}
								} else {
										randomizeChallenge (10);
								}
					
						}
				// The event name ends with the current level number, for example level 3 gives
				// "GamePlay:LevelComplete3".
				SingeltonBase<GAManager>.Instance.LogDesignEvent("GamePlay:LevelComplete"+UserPrefs.currentLevel);
				SingeltonBase<SoundManager>.Instance.playOtherSound(1);
				// Needs a ParticleSystem under the main camera; GetComponentInChildren also
				// searches the camera object itself.
				Camera.main.GetComponentInChildren<ParticleSystem>().Play();
				GameObject.FindWithTag("Hud").GetComponent<EventHandler>().StopTimerOnSuccess();
				// showChallenges clears Variables.isChallengeOn, so a second report of the same
				// objective right after success is ignored.
				showChallenges ();
				// Saving after the counter change is what keeps the advanced or randomized
				// challenge across sessions.
				UserPrefs.Save ();
		}
	}

	/// <summary>
	/// The counter to reset follows Variables.currentChallengeArea. Unity's integer Random.Range
	/// excludes its upper bound, so Range(0,3) gives 0, 1 or 2, and Range(0,1) always gives 0.
	/// </summary>
	void randomizeChallenge (int challengeLocation) {
		if (Variables.currentChallengeArea == 0) {
			UserPrefs.currentChallenge1 = Random.Range (0,4);
		}
		else if (Variables.currentChallengeArea == 1) {
			UserPrefs.currentChallenge2 = Random.Range (0,4);
		}
		else if (Variables.currentChallengeArea == 2) {
			UserPrefs.currentChallenge3 = Random.Range (0,3);
		}
		else if (Variables.currentChallengeArea == 3) {
			UserPrefs.currentChallenge4 = Random.Range (0,4);
		}
		else if (Variables.currentChallengeArea == 4) {
			UserPrefs.currentChallenge5 = Random.Range (0,1);
		}
		else if (Variables.currentChallengeArea == 5) {
						UserPrefs.currentChallenge6 = Random.Range (0, 6);
		}
		else if (Variables.currentChallengeArea == 6) {
						UserPrefs.currentChallenge7 = Random.Range (0, 3);
		}
		else if (Variables.currentChallengeArea == 7) {
						UserPrefs.currentChallenge8 = Random.Range (0, 3);
		}
		else if (Variables.currentChallengeArea == 8) {
						UserPrefs.currentChallenge9 = Random.Range (0, 2);
		}
		else if (Variables.currentChallengeArea == 9) {
						UserPrefs.currentChallenge10 = Random.Range (0, 3);
		}
	}
}
