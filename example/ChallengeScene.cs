// The level scene's challenge and tutorial objects, and their Resources prefabs.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class Host
{
	static void RegisterChallengeResources()
	{
		Resources.Register("uGUIMenus/QuestPickPanel", BuildQuestPickPanel);
		Resources.Register("uGUIMenus/QuestComplete", BuildQuestComplete);
		Resources.Register("uGUIMenus/SaveBoyQuestPopup", () =>
		{
			GameObject popup = Menu("SaveBoyQuestPopup");
			Label(popup.transform, "lbl_SaveBoy", "Bring the boy to the shore");
			return popup;
		});
	}

	static void BuildChallenges(GameObject manager, EventHandler hud)
	{
		// The challenge zones, shown and hidden together by ChallengeManager.
		GameObject areas = Obj("ChallengeAreas", null, "ChallengeAreas");
		string[] areaNames = { "ChallengeArea1", "ChallengeArea2", "ChallengeArea3", "ChallengeArea4", "ChallengeArea5", "ChallengeArea9" };
		for (int i = 0; i < areaNames.Length; i++)
		{
			GameObject area = Obj(areaNames[i], areas.transform, new Vector3(-60 + 20 * i, 0, 40));
			area.AddComponent<BoxCollider>().isTrigger = true;
			area.AddComponent<ChallengeAreasController>();
		}
		Obj("ChallengeManager").AddComponent<ChallengeManager>().challengeAreas = areas;
		Obj("ChallengeManagerInterface").AddComponent<ChallengeManagerInterface>();
		// The success effect under the main camera.
		Obj("QuestConfetti", Camera.main.transform).AddComponent<ParticleSystem>();

		// The hint arrow: its first child carries the mesh that is shown.
		GameObject arrow = Obj("AlignedArrow", null, new Vector3(0, 5, 0), "AlignedArrow");
		Obj("ArrowMesh", arrow.transform).AddComponent<MeshRenderer>();
		arrow.AddComponent<ArrowDirectionController>();

		// The targets, named as ARROW_TARGETS names them; "500" (area 5's first) is where the drowning
		// boy is led.
		GameObject targets = Obj("ChallengeTargets");
		HashSet<string> made = new HashSet<string>();
		int n = 0;
		foreach (string[] row in Constants.ARROW_TARGETS)
			foreach (string name in row)
				if (made.Add(name)) Obj(name, targets.transform, new Vector3(-200 + 10 * n++, 0, 150)).AddComponent<BoxCollider>().isTrigger = true;
		GameObject lake = Obj("Lake", null, new Vector3(100, 0, 200));
		GameObject boy = Obj("DrowningBoy", Obj("SinkingBoat", lake.transform).transform);
		boy.AddComponent<Animator>();
		boy.AddComponent<Rigidbody>();
		boy.AddComponent<SphereCollider>().isTrigger = true;
		boy.AddComponent<SaveBoyController>();

		// The quest panel on the Hud, whose callout points at it once the controls tutorial is closed.
		GameObject quest = Picture(hud.transform, "QuestPanel").gameObject;
		quest.AddComponent<QuestPanelCalloutController>().callout = Label(quest.transform, "callout_Quest", "Pick a quest in a challenge area").gameObject;
		// The tutorial prompts found by name.
		Image attackNow = Picture(hud.transform, "AttackNowImage");
		attackNow.enabled = false;
		Label(hud.transform, "AttackNowText", "Attack now").enabled = false;
		Label(Picture(hud.transform, "JoystickPopup").transform, "lbl_JoystickPopup", "Move with the joystick");
		Label(Picture(hud.transform, "ChaseToKill").transform, "lbl_ChaseToKill");

		// The controls tutorial under the "Tutorial" object: its step panels and the okay button
		// (an NGUI-style OnClick receiver) that resumes the game through the tutorial's PauseResume.
		GameObject tutorial = GameObject.FindWithTag("Tutorial");
		PauseResume pause = tutorial.AddComponent<PauseResume>();
		Set(pause, "btn_pause", hud.transform.Find("btn_Pause").gameObject);
		Set(pause, "joyStick", GameObject.Find("JoystickPad"));
		GameObject controls = Obj("ControlsTutorial", tutorial.transform);
		controls.AddComponent<RectTransform>();
		foreach (string step in new[] { "JoyStick", "Attack", "Jump", "Pause" })
			{
			Image panel = Picture(controls.transform, step);
			panel.gameObject.AddComponent<CanvasGroup>();
			Label(panel.transform, "lbl_" + step, step);
		}
		GameObject steps = Obj("TutorialSteps", controls.transform);
		steps.AddComponent<RectTransform>();
		steps.AddComponent<CanvasGroup>();
		steps.AddComponent<TutorialScript>();
		Picture(controls.transform, "btn_Okay").gameObject.AddComponent<CancelTutorial>();

		// The trigger volumes: the attack callout on level 0, the chase hint, and the prey detector.
		GameObject attackTrigger = Obj("AttackTutorialTrigger", null, new Vector3(0, 0, 30));
		attackTrigger.AddComponent<BoxCollider>().isTrigger = true;
		Set(attackTrigger.AddComponent<Triggers>(), "triggerID", 5);
		GameObject chase = Obj("TutorialTrigger", null, new Vector3(0, 0, 50));
		chase.AddComponent<SphereCollider>().isTrigger = true;
		chase.AddComponent<TutorialTrigger>();
		GameObject detector = Obj("TutorialDetector", null, new Vector3(0, 0, 20));
		detector.AddComponent<SphereCollider>().isTrigger = true;
		detector.AddComponent<TutorialDetector>();
		GameObject prey = Obj("Prey", null, new Vector3(10, 0, 25), "Enemy");
		prey.AddComponent<BoxCollider>();
	}

	// Opened on entering a challenge area: the start button runs the countdown held in the panel.
	static GameObject BuildQuestPickPanel()
	{
		GameObject panel = Menu("QuestPickPanel", "QuestPickPanel");
		Label(panel.transform, "lbl_Quest", "Quest");
		GameObject counter = Obj("ChallengeStartCounter", panel.transform, "ChallengeStartCounter");
		counter.AddComponent<RectTransform>();
		foreach (string step in new[] { "3", "2", "1", "Go" })
		{
			Text t = Label(counter.transform, "counter_" + step, step);
			t.gameObject.AddComponent<Animator>();
			t.gameObject.AddComponent<CanvasGroup>().alpha = step == "3" ? 1 : 0;
		}
		counter.AddComponent<ChallengeStartCounterScript>();
		counter.SetActive(false);
		Btn(panel.transform, "btn_StartQuest", counter, "SetActive", true);
		Btn(panel.transform, "btn_CloseQuest", panel, "SetActive", false);
		return panel;
	}

	// The reward popup: child 1 holds "coins" and "gems", each with its amount at child 0.
	static GameObject BuildQuestComplete()
	{
		GameObject popup = Menu("QuestComplete");
		Label(popup.transform, "lbl_Title", "Quest Complete");
		GameObject rewards = Obj("Rewards", popup.transform);
		rewards.AddComponent<RectTransform>();
		foreach (string kind in new[] { "coins", "gems" })
		{
			GameObject g = Obj(kind, rewards.transform);
			g.AddComponent<RectTransform>();
			Label(g.transform, "txt_" + kind);
		}
		Btn(popup.transform, "btn_QuestOkay", popup, "SetActive", false);
		return popup;
	}
}
