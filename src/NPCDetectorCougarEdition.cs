/*
 * Handles the player's bite attack. AttackTarget looks for an Enemy-tagged collider within 4
 * units, plays the hit or miss trigger, and schedules ResetMoveControl to clear the attack state.
 * On a hit, the prey is parented to the Jaw-tagged object and goes through the shared death steps.
 * A coroutine then stores it in col, or in colBackUp when col is taken, and GrabObject poses it in
 * the jaw one physics step later. GrabObject schedules SetFree, which releases and destroys one
 * held prey after 4.5 seconds. ThrowPrey can fling held prey sideways before that.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class NPCDetectorCougarEdition : MonoBehaviour
{
	/// <summary>
	/// Set true for one second by the attack buttons in TempGamePlayButtonScipt.
	/// </summary>
	[HideInInspector]
	public bool KillIt;
	private Animator PlayerAnim;
	public Transform Jaw;
	private Transform DyingNPCPosition;
	/// <summary>
	/// First held prey. DisapperEnemyOrAniaml fills it only when it is empty.
	/// </summary>
	private Collider col;
	/// <summary>
	/// Second held prey, used when col is already occupied. SetFree releases it only once col is
	/// null.
	/// </summary>
	private Collider colBackUp;
	private GameObject bloodEffect;
	GameObject bloodEffectObject;

	/// <summary>
	/// When true at grab time, GrabObject adds 20 coins, saves, and shows the comic text above the
	/// player. ResetStealthAttack clears it.
	/// </summary>
	public bool isStealthActive;

	void Awake ()
	{
		PlayerAnim = transform.parent.GetComponent <Animator> ();
		DyingNPCPosition = GameObject.Find ("DyingNPCPosition").transform;
		isStealthActive = false;
	}

	void Start ()
	{
		bloodEffect = Resources.Load ("Effects/HumanBlood") as GameObject;
	}

	void GrabTarget (Collider prey)
	{
		prey.gameObject.GetComponent <Rigidbody> ().isKinematic = true;
		prey.transform.parent = GameObject.FindWithTag ("Jaw").transform;
		prey.transform.localPosition = Vector3.zero;
	}

	public void AttackTarget ()
	{
		// The radius-8 sphere is centred one unit ahead, but the loop below accepts only Enemy
		// colliders within 4 units of this object's own position.
		Collider[] objInRange = Physics.OverlapSphere (transform.position + transform.forward, 8);
		bool foundInArea = false;

		for (int i = 0; i < objInRange.Length; i++) {
			// The break below means only the first matching Enemy is taken. The miss branch can
			// run only on the last element; for example, 3 colliders with no Enemy give the miss
			// at i == 2.
			if (objInRange [i].CompareTag ("Enemy") && Vector3.Distance (transform.position, objInRange [i].transform.position) < 4f) {
				foundInArea = true;
				PlayerAnim.SetTrigger ("ButHead");
				// A hit resets the attack state after 3.2 seconds, and a miss after 1.2 seconds.
				Invoke ("ResetMoveControl", 3.2f);

				// On level 0, the prompt shown by TutorialDetector is hidden as soon as a hit
				// lands.
				if (UserPrefs.currentLevel == 0) {
					GameObject.Find ("AttackNowImage").GetComponent <Image> ().enabled = false;
					GameObject.Find ("AttackNowText").GetComponent <Text> ().enabled = false;
				}
				// The prey's solid box colliders stop colliding with the parent's collider, so the
				// carried body and the player do not collide. Trigger boxes are left as they are.
				BoxCollider[] bcols = objInRange [i].GetComponents <BoxCollider> ();

				for (int j = 0; j < bcols.Length; j++) {
					if (!bcols [j].isTrigger) {
						Physics.IgnoreCollision (bcols [j], transform.parent.GetComponent <Collider> ());
					}
				}

				// GrabTarget runs before the coroutine, so the prey is already parented to the jaw
				// when GrabObject sets its local pose.
				GrabTarget (objInRange [i]);
				SharedCodeAnimalHuman (objInRange [i]);
				objInRange [i].GetComponent <PerformanceOptimization> ().enabled = false;
				objInRange [i].GetComponent <Rigidbody> ().isKinematic = true;

				StartCoroutine (DisapperEnemyOrAniaml (objInRange [i]));
				break;
			} else if (i.Equals (objInRange.Length - 1) && !foundInArea) {
				PlayerAnim.SetTrigger ("NotButHead");
				Invoke ("ResetMoveControl", 1.2f);
			}
		}
	}

	void ResetMoveControl ()
	{
		Variables.isAttack = false;
		PlayerAnim.SetBool ("NormalAttack", false);
	}

	/// <summary>
	/// After 1.1 seconds, spawns a blood splat 0.2 units ahead of the target. For Duck, Eagle or
	/// Sparrow, the splat is destroyed after 1.5 seconds.
	/// </summary>
	IEnumerator AnimalBlood (Collider collide)
	{
		yield return new WaitForSeconds (1.1f);
		GameObject objBlood = Instantiate (Resources.Load ("Effects/BloodSplat"), collide.transform.position + collide.transform.forward * 0.2f, Quaternion.identity) as GameObject;
		if (collide.gameObject.name.Equals ("Duck") || collide.gameObject.name.Equals ("Eagle") || collide.gameObject.name.Equals ("Sparrow")) {
			Destroy (objBlood, 1.5f);
		}
	}

	/// <summary>
	/// Waits 0.1 seconds and sets the target's x angle to 354. After 0.8 more seconds, it spawns a
	/// blood splat 0.4 units ahead of the target.
	/// </summary>
	IEnumerator AssignRotation (Collider collide)
	{
		yield return new WaitForSeconds (0.1f);
		collide.transform.localEulerAngles = new Vector3 (354, collide.transform.localEulerAngles.y, collide.transform.localEulerAngles.z);
		yield return new WaitForSeconds (0.8f);
		Instantiate (Resources.Load ("Effects/BloodSplat"), collide.transform.position + collide.transform.forward * 0.4f, Quaternion.identity);
	}

	void ResetStealthAttack ()
	{
		isStealthActive = false;
	}

	/// <summary>
	/// Poses the held prey in the jaw according to its name. PetCat gets one fixed pose.
	/// Male/Female, ArmyMan and BazookaSoldier each get a pose per UserPrefs.playerID 0, 1 or 2;
	/// any other ID keeps the current position.
	/// </summary>
	void GrabObject (Collider collide)
	{
		if (!isStealthActive) {
		} else if (isStealthActive) {
			UserPrefs.totalCoins += 20;
			UserPrefs.Save ();
			GameObject objPlayer = GameObject.FindGameObjectWithTag ("Player");
			GameObject objText = Instantiate (Resources.Load ("ComicEffect"), new Vector3 (objPlayer.transform.position.x, objPlayer.transform.position.y + 1.2f, objPlayer.transform.position.z + 1), Quaternion.identity) as GameObject;
			Destroy (objText, 2);
		}
		// If col is null, it returns here, after the stealth reward has already been given and
		// before SetFree is scheduled.
		if (!col) {
			return;
		}
		if (collide.gameObject.name.Equals ("PetCat")) {
			collide.gameObject.GetComponent <Rigidbody> ().isKinematic = true;

			collide.gameObject.transform.localPosition = new Vector3 (-0.517f, 0.131f, 0.023f);
			collide.gameObject.transform.localRotation = Quaternion.Euler (296.925f, 160.0515f, 187.822f);
		} else if (collide.name.Contains ("Male") || collide.name.Contains ("Female")) {
			collide.gameObject.GetComponent <Animator> ().SetBool ("IsAttached", true);
			collide.gameObject.GetComponent <Animator> ().SetBool ("Death", false);
			if (UserPrefs.isSound) {
				if (collide.name.Contains ("Male")) {
					SingeltonBase<SoundManager>.Instance.playNPCSound (SoundManager.NPCTYPE.CIVILIAN);
				} else if (collide.name.Contains ("Female")) {
					SingeltonBase<SoundManager>.Instance.playNPCSound (SoundManager.NPCTYPE.FEMALECIVILIAN);
				}
			}


			bloodEffectObject = Instantiate (bloodEffect) as GameObject;
			bloodEffectObject.transform.position = collide.gameObject.transform.position;
			bloodEffectObject.transform.parent = collide.gameObject.transform;

			if (UserPrefs.playerID.Equals (0)) {
				collide.transform.localPosition = new Vector3 (-0.59f, 0.79f, 0.32f);
				collide.transform.localRotation = Quaternion.Euler (309.45f, 167.32f, 180.69f);
			} else if (UserPrefs.playerID.Equals (1)) {
				collide.transform.localPosition = new Vector3 (-0.06f, -0.11f, 0.14f);
				collide.transform.localRotation = Quaternion.Euler (273.22f, 160.05f, 187.82f);
			} else if (UserPrefs.playerID.Equals (2)) {
				collide.transform.localPosition = new Vector3 (-0.55f, -0.06f, 0.95f);
				collide.transform.localRotation = Quaternion.Euler (273.2199f, 160.0522f, 187.8229f);
			}

		} else if (collide.name.Contains ("ArmyMan")) {
			collide.GetComponent <Animator> ().SetBool ("IsAttached", true);
			collide.GetComponent <Rigidbody> ().isKinematic = true;
			bloodEffectObject = Instantiate (bloodEffect) as GameObject;
			bloodEffectObject.transform.position = col.gameObject.transform.position;
			bloodEffectObject.transform.parent = col.gameObject.transform;
			if (UserPrefs.isSound) {
				SingeltonBase<SoundManager>.Instance.playNPCSound (SoundManager.NPCTYPE.CIVILIAN);
			}
			if (UserPrefs.playerID.Equals (0)) {
				collide.transform.localPosition = new Vector3 (-0.42f, 0.12f, 0.96f);
				collide.transform.localRotation = Quaternion.Euler (85.37462f, 130.9958f, 323.8658f);
			} else if (UserPrefs.playerID.Equals (1)) {
				collide.transform.localPosition = new Vector3 (-0.12f, -0.1f, -0.11f);
				collide.transform.localRotation = Quaternion.Euler (7.89f, 301.05f, 261.95f);
			} else if (UserPrefs.playerID.Equals (2)) {
				collide.transform.localPosition = new Vector3 (-0.42f, 0.12f, 0.96f);
				collide.transform.localRotation = Quaternion.Euler (85.37462f, 130.9958f, 323.8658f);
			}
		} else if (collide.name.Contains ("BazookaSoldier")) {
			collide.GetComponent <Rigidbody> ().isKinematic = true;
			bloodEffectObject = Instantiate (bloodEffect) as GameObject;
			bloodEffectObject.transform.position = col.gameObject.transform.position;
			bloodEffectObject.transform.parent = col.gameObject.transform;
			if (UserPrefs.isSound) {
				SingeltonBase<SoundManager>.Instance.playNPCSound (SoundManager.NPCTYPE.CIVILIAN);
			}
			if (UserPrefs.playerID.Equals (0)) {
				collide.transform.localPosition = new Vector3 (-1.06f, -0.45f, 0.18f);
				collide.transform.localEulerAngles = new Vector3 (12.25708f, 161.5704f, 12.47852f);
			} else if (UserPrefs.playerID.Equals (1)) {
				collide.transform.localPosition = new Vector3 (-0.092f, 0.174f, 0.06f);
				collide.transform.localEulerAngles = new Vector3 (352.1431f, 183.6788f, 180.9493f);
			} else if (UserPrefs.playerID.Equals (2)) {
				collide.transform.localPosition = new Vector3 (-0.54f, -0.49f, -0.28f);
				collide.transform.localEulerAngles = new Vector3 (14.42579f, 11.01366f, 17.31713f);
			}
		}
		// Each grab that passes the col check schedules one SetFree, which frees one prey.
		Invoke ("SetFree", 4.5f);
	}

	/// <summary>
	/// Throws each held prey that is within 4 units of the Player. It unparents the prey, makes it
	/// dynamic, applies an impulse of 80 to 150 toward this object's left, and disables the prey's
	/// Animator. col and colBackUp keep their values.
	/// </summary>
	public void ThrowPrey ()
	{

		if (col && Vector3.Distance (col.gameObject.transform.position, GameObject.FindWithTag ("Player").transform.position) < 4) {
			Debug.LogError ("Throwed first object");
			col.transform.parent = null;
			Rigidbody rig = col.GetComponent <Rigidbody> ();
			rig.isKinematic = false;
			rig.AddForce ((-transform.right) * Random.Range (80f, 150f), ForceMode.Impulse);
			col.gameObject.GetComponent <Animator> ().enabled = false;
		}
		if (colBackUp && Vector3.Distance (colBackUp.gameObject.transform.position, GameObject.FindWithTag ("Player").transform.position) < 4) {
			Debug.LogError ("Throwed second object");
			colBackUp.transform.parent = null;
			Rigidbody rig = colBackUp.GetComponent <Rigidbody> ();
			rig.isKinematic = false;
			rig.AddForce ((-transform.right) * Random.Range (80f, 150f), ForceMode.Impulse);
			colBackUp.gameObject.GetComponent <Animator> ().enabled = false;
		}
	}

	/// <summary>
	/// Releases col if it is set, otherwise colBackUp. One call frees at most one prey.
	/// </summary>
	void SetFree ()
	{

		if (col != null) {
			ReleaseEnemy (col);
			col = null;
		} else if (colBackUp != null) {
			ReleaseEnemy (colBackUp);
			colBackUp = null;
		}
	}

	/// <summary>
	/// Gives the prey full physics with gravity and no constraints, detaches it, and destroys it
	/// 1.5 seconds later.
	/// </summary>
	void ReleaseEnemy (Collider objCollider)
	{
		Rigidbody rig = objCollider.GetComponent <Rigidbody> ();
		rig.isKinematic = false;
		rig.useGravity = true;
		rig.constraints = RigidbodyConstraints.None;
		objCollider.transform.parent = null;
		Destroy (objCollider.gameObject, 1.5f);
	}

	/// <summary>
	/// Puts the prey in the first free slot; a grab while both slots are full overwrites colBackUp.
	/// It then waits one physics step before GrabObject poses the prey.
	/// </summary>
	IEnumerator DisapperEnemyOrAniaml (Collider collide)
	{
		if (col == null) {
			col = collide;
		} else if (col != null) {
			colBackUp = collide;
		}
		yield return new WaitForFixedUpdate ();
		GrabObject (collide);
	}

	void ShortAttack ()
	{
	}

	void LongAttack ()
	{
	}

	/// <summary>
	/// Counts the kill against the mission and spawns the attack effect half a unit above the
	/// target. It moves the target to DyingNPCPosition's x and z at the target's own height and
	/// deactivates its AIRig child. It sets Death and removes the tag, so later CompareTag Enemy
	/// scans no longer match it.
	/// </summary>
	void SharedCodeAnimalHuman (Collider collide)
	{
		Variables.currentMissionCount--;

		Vector3 objToInstantiatePos = new Vector3 (collide.transform.position.x, collide.transform.position.y + 0.5f, collide.transform.position.z);
		Instantiate (Resources.Load ("Effects/AttackEffect"), objToInstantiatePos, Quaternion.identity);

		collide.transform.position = new Vector3 (DyingNPCPosition.position.x, collide.transform.position.y, DyingNPCPosition.transform.position.z);
		if (collide.GetComponentInChildren <RAIN.Core.AIRig> ()) {
			collide.GetComponentInChildren <RAIN.Core.AIRig> ().transform.gameObject.SetActive (false);
		}
		if (collide.GetComponent <Animator> ()) {
			collide.GetComponent <Animator> ().SetBool ("Death", true);
		}
		collide.tag = "Untagged";

	}

}
