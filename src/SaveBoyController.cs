/*
 * On the first trigger entry while challenge 5 is active and currentChallenge5 is 0, it detaches
 * from its parent, switches to swim animation, shows a quest popup, and from then on follows the
 * player each physics step. The saved flag prevents a repeat.
 */
using UnityEngine;

public class SaveBoyController : NPCAlly
{
    private bool followplayer;
    private bool saved;

    // Use this for initialization
    void Start()
    {
        initializeComponents();
        setParameters(1f, 5f, 2f, 0.8f);
        getPlayer();

    }

    void OnTriggerEnter()
    {
        if (Variables.isChallenge5On && UserPrefs.currentChallenge5.Equals(0) && !saved)
        {
            followplayer = true;
            transform.parent = null;
            GetComponent<Animator>().SetBool("IsSwim", true);
            Instantiate(Resources.Load("uGUIMenus/SaveBoyQuestPopup"));
            saved = true;
        }
    }

    void FixedUpdate()
    {
        if (followplayer)
            followPlayer();
    }

}
