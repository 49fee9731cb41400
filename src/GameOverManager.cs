/*
 * Ends a level: LevelComplete, LevelFail and FreeModeComplete act only during GAMEPLAY, record
 * which ending occurred, stop the player, clear triggers and cinematic events, and move the game
 * to CAMERAROTATION, at once on a fail and after a delay otherwise. In that state Update counts
 * rotate up to 150, then waits a delay chosen by the ending before switching GameManager to the
 * matching result state. A completed level can instead show the rate-us screen every third time
 * until the player has rated. setIsLevelCompletion also restores Time.timeScale to 1.
 */
using UnityEngine;

public class GameOverManager : MonoBehaviour
{
    private GameObject player;
    private float rotate = 0f;
    private int rotationAngle = 100;
    private bool isRotateCamera = false;
    Animator anim;
    private bool isCompleteRotation = false;
    private bool isLevelCompletion = false;

    GameObject joystick;
    LevelState state;

    private enum LevelState
    {
        LEVELCOMPLETE,
        LEVELFAIL,
        FREEMODE
    }

    // Use this for initialization
    private void Start()
    {
        // Both lookups need an object tagged Player when the scene starts.
        anim = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
        isRotateCamera = false;
        player = GameObject.FindWithTag("Player");
        Variables.isLevelComplete = false;
        Variables.isLevelFail = false;

        Variables.isLevelComplete = false;
    }

    // Update is called once per frame
    private void Update()
    {
        if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.CAMERAROTATION)
        {
            // At 100 per second rotate passes 150 after about 1.5 s; a completed level then waits
            // 3.5 s more, so its result shows about 5 s after rotation starts.
            if (rotate < 150f)
            {
                Variables.isLevelComplete = true;

                rotate += Time.deltaTime * rotationAngle;
            }
            else if (!isCompleteRotation)
            {
                // The flag makes the delayed call be scheduled once, not on every frame after
                // rotate reaches 150.
                isCompleteRotation = true;
                if (state == LevelState.LEVELCOMPLETE)
                {
                    Invoke("setIsLevelCompletion", 3.5f);
                }
                else if (state == LevelState.LEVELFAIL)
                {
                    Invoke("setIsLevelCompletion", 0.5f);
                }
                else if (state == LevelState.FREEMODE)
                {
                    Invoke("setIsLevelCompletion", 1f);
                }
            }

            if (isLevelCompletion)
            {
                // Cleared at once so the state change below runs a single time.
                isLevelCompletion = false;

                if (state == LevelState.LEVELCOMPLETE)
                {
                    Variables.rateCount++;
                    // Example: rateCount goes 1, 2, 3 over three completions; the third shows
                    // RATEUS instead of the completion screen and resets the count to 0.
                    if (Variables.rateCount >= 3 && !UserPrefs.isRatesUS)
                    {
                        GameManager.Instance.ChangeState(GameManager.GameState.RATEUS);
                        Variables.rateCount = 0;
                    }
                    else
                    {
                        GameManager.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
                    }
                }
                else if (state == LevelState.LEVELFAIL)
                {
                    // The HUD is removed on a fail and in free mode but kept on a completion.
                    Destroy(GameObject.FindWithTag("Hud"));
                    GameManager.Instance.ChangeState(GameManager.SoundState.LEVELFAIL, GameManager.GameState.LEVELFAIL);
                }
                else if (state == LevelState.FREEMODE)
                {
                    Destroy(GameObject.FindWithTag("Hud"));
                    GameManager.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.FREEMODE);
                }
            }
        }
    }

    public void FreeModeComplete()
    {
        if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
        {
            Variables.cameraDistance += 2;
            state = LevelState.FREEMODE;
            player.GetComponent<PlayerController>().TurnOffUpdate();
            player.GetComponent<PlayerController>().ForceIdleAnimation();
            Invoke("setCameraRotation", 0.1f);
            Triggers.ClearAll();
            CinematicStarter.ClearEvents();
            // Rewards per kill: 3 civilians and 2 bull fighters earn five times
            // FREE_MODE_PER_HEAD_KILL_SCORE.
            SingeltonBase<GameManager>.Instance.AddCoins(Constants.FREE_MODE_PER_HEAD_KILL_SCORE * (LevelManager.killCount.civilianKillCount + LevelManager.killCount.bullFighterKillCount));
        }
    }

    public void LevelComplete()
    {
        if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
        {
            Variables.cameraDistance += 2;
            state = LevelState.LEVELCOMPLETE;
            player.GetComponent<PlayerController>().TurnOffUpdate();
            player.GetComponent<PlayerController>().LevelCompleteAnimation();
            // The switch to CAMERAROTATION waits 1 s here, against 0.1 s in free mode and none on
            // a fail.
            Invoke("setCameraRotation", 1f);
            Triggers.ClearAll();
            CinematicStarter.ClearEvents();
            GameObject.FindWithTag("Manager").GetComponent<CameraPositionController>().LevelCompleteCamera();
            SingeltonBase<GameManager>.Instance.AddCoins(Constants.CHALLENGE_REWARD);
        }
    }

    public void LevelFail()
    {
        if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
        {
            state = LevelState.LEVELFAIL;
            setCameraRotation();
            PlayerController player = this.player.GetComponent<PlayerController>();
            // The controller is disabled outright here, whereas the other endings call
            // TurnOffUpdate.
            player.enabled = false;
            player.ForceIdleAnimation();
            joystick = GameObject.FindWithTag("Joystick");
            // FindWithTag finds only active objects, so the joystick must be active when the level
            // fails.
            joystick.SetActive(false);

            Triggers.ClearAll();
            CinematicStarter.ClearEvents();
        }
    }

    private void Death()
    {
        // Clears both the idle and death flags on the player's Animator.
        anim.SetBool("IsIdle", false);
        anim.SetBool("IsDeath", false);
    }

    private void setCameraRotation()
    {
        // Turns off SmoothFollow so the camera stops tracking the player during the rotation
        // state.
        Camera.main.GetComponent<SmoothFollow>().enabled = false;

        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE, GameManager.GameState.CAMERAROTATION);
    }

    private void setIsLevelCompletion()
    {
        isLevelCompletion = true;
        Time.timeScale = 1;
    }
}
