// Does Unity's part for the rating screen: builds it as a scene would, calls Awake and Start,
// then turns each typed line into the player's click.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

RateUsManager manager = RateUsScene.Build ();
manager.NumberOfLevelPlayedToShowRateUs = args.Length > 0 ? int.Parse (args [0]) : 0;
manager.ANDROIDURL = "https://example.com/store";
manager.sceneToLoad = "MainMenu";
manager.SendMessage ("Awake");
manager.SendMessage ("Start");
Show ();

string line;
while ((line = Console.ReadLine ()) != null)
{
	switch (line.Trim ())
	{
	case "ok":
		manager.OKRateNowButtonClicked ();
		break;
	case "thanks":
		manager.OkButtonOnThankyou ();
		break;
	case "level":
		manager.CheckIfPromptRateDialogue ();
		break;
	case "diamonds":
		Console.WriteLine ("diamonds " + manager.getRemainingDiamonds ());
		break;
	default:
		RateUsScene.Click (line.Trim ());
		manager.StarClicked ();
		break;
	}
	Show ();
}

//one line for the screen: the active panels, the stars and the message
void Show ()
{
	Console.WriteLine ("main:" + manager.mainPanel.activeSelf + " rate:" + manager.ratePanel.activeSelf + " thanks:" + manager.thanksPanel.activeSelf + " stars:" + RateUsScene.Stars (manager) + " text:" + manager.pleaseRateText.text);
}

//the rating screen as the scene holds it, with its inspector fields at their defaults
public static class RateUsScene
{
	public static RateUsManager Build ()
	{
		RateUsManager manager = new GameObject ("RateUsManager").AddComponent<RateUsManager> ();
		manager.mainPanel = new GameObject ("MainPanel");
		manager.ratePanel = new GameObject ("RatePanel");
		manager.thanksPanel = new GameObject ("ThanksPanel");
		manager.thanksPanel.SetActive (false);
		manager.pleaseRateText = new GameObject ("PleaseRateText").AddComponent<Text> ();
		manager.goldStar = new Sprite { name = "goldStar" };
		manager.grayStar = new Sprite { name = "grayStar" };
		manager.buttonsOutletList = new List<Button> ();
		for (int x = 1; x <= 5; x++)
		{
			GameObject star = new GameObject (x.ToString ());
			star.AddComponent<Image> ().sprite = manager.grayStar;
			manager.buttonsOutletList.Add (star.AddComponent<Button> ());
		}
		EventSystem.current = new GameObject ("EventSystem").AddComponent<EventSystem> ();
		return manager;
	}

	//the player clicks the star button of that name, or none where no star has it
	public static void Click (string buttonName)
	{
		Button star = RateUsManager.instance.buttonsOutletList.Find (b => b.gameObject.name == buttonName);
		EventSystem.current.currentSelectedGameObject = star == null ? null : star.gameObject;
	}

	//* for a gold star, . for a gray one
	public static string Stars (RateUsManager manager)
	{
		string stars = "";
		foreach (Button button in manager.buttonsOutletList)
			stars += button.GetComponent<Image> ().sprite == manager.goldStar ? "*" : ".";
		return stars;
	}
}
