using UnityEngine;

// The follow camera (on the main camera): keeps behind and above the player's camera rig (its
// "EmptyBody", which CameraPositionController moves for its poses, else the player), damped,
// looking at it, or at the cinematic target while one is set.
public class SmoothFollow : MonoBehaviour
{
	public static GameObject cinematicTarget;

	public float distance = 8f;
	public float height = 4f;
	public float heightDamping = 2f;
	public float rotationDamping = 3f;

	// Distance and height of camera modes 1 to 8 (UserPrefs.currentCameraControl), from near and
	// low to far and high.
	private static readonly float[,] cameraAngles = {
		{8f, 4f}, {10f, 5f}, {12f, 6f}, {14f, 7f}, {16f, 9f}, {18f, 11f}, {20f, 13f}, {24f, 16f}
	};

	private Transform player;

	// Each level's camera starts at its mode's distance.
	void Start()
	{
		Variables.cameraDistance = 0f;
		SetCameraAngle();
	}

	public void SetCameraAngle()
	{
		int mode = UserPrefs.currentCameraControl;
		if (mode < 1 || mode > 8)
		{
			mode = 1;
		}
		distance = cameraAngles[mode - 1, 0];
		height = cameraAngles[mode - 1, 1];
	}

	void LateUpdate()
	{
		Transform target = cinematicTarget != null ? cinematicTarget.transform : FindPlayer();
		if (target == null)
		{
			return;
		}

		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		float currentRotationAngle = Mathf.LerpAngle(transform.eulerAngles.y, wantedRotationAngle, rotationDamping * Time.deltaTime);
		float currentHeight = Mathf.Lerp(transform.position.y, wantedHeight, heightDamping * Time.deltaTime);

		// Variables.cameraDistance is the extra distance that grows while the player moves
		// (CameraDistanceController) and at the level end (GameOverManager).
		Vector3 position = target.position - Quaternion.Euler(0f, currentRotationAngle, 0f) * Vector3.forward * (distance + Variables.cameraDistance);
		position.y = currentHeight;
		transform.position = position;
		transform.LookAt(target);
	}

	Transform FindPlayer()
	{
		if (player == null)
		{
			GameObject playerObject = GameObject.FindWithTag(Tags.player);
			player = playerObject == null ? null : playerObject.transform.Find("EmptyBody") ?? playerObject.transform;
		}
		return player;
	}
}
