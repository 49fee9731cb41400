using UnityEngine;

public class Resume : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void resumeGame()
    {
        // Returns to normal speed, undoing any zero or scaled timeScale.
        Time.timeScale = 1;
    }

}
