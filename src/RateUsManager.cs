using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;


//the class responsible for giving player his award and the notices
public class RateUsManager : MonoBehaviour
{
	public int amountToReward=500;
	public string keywordForDiamonds="Keyword used for diamonds in the game";
	public string sceneToLoad="SCENE NAME TO LOAD AFTER THIS";


	//called by the other classes and shows the main UI for rating , you could call this method after a boss fight or after the player reaches a certain level in the game , or leaves a game (for shops kit) , or shows you a roatating banner at the start of the game , or during the pause screen etc..
	public static RateUsManager instance;
	public int NumberOfLevelPlayedToShowRateUs;
	public string iOSURL;
	public string ANDROIDURL; 


	public List<Button> buttonsOutletList;

	public Sprite goldStar;
	public Sprite grayStar;
	public GameObject thanksPanel;

	public GameObject ratePanel;
	public GameObject mainPanel;
	public Text pleaseRateText;

	private int chosenNumberOfStars=0;

	public bool clearPlayerPrefs = false;

	// Awake function from Unity's MonoBehavior
	void Awake ()	
	{

			if (instance==null)
				{
					instance=this;
				}
			else if (instance!=this)
				{
				// A second instance removes its whole GameObject, so the first one loaded stays in
				// instance.
				Destroy(gameObject);
			}
	}


	void Start()
	{
		// This wipes every PlayerPrefs key, including the rated flag and the coin balance.
		if (clearPlayerPrefs == true) 
		{
			PlayerPrefs.DeleteAll();
		}
		CheckIfPromptRateDialogue ();
	}


	void Update ()
	{

		
	}

	//fow showing the diamonds if your offering them for ratings in the menu or somewhere while playing the game
	public int getRemainingDiamonds()
	{
		// Returns 0 when no balance has been stored yet.
		return PlayerPrefs.GetInt(shopKeys.numberOfRemainingCoinsKey.ToString(),0);
	}

	private void awardDiamonds()
	{
		int currentNumber = getRemainingDiamonds ();
		currentNumber += amountToReward;	
		PlayerPrefs.SetInt(shopKeys.numberOfRemainingCoinsKey.ToString(), currentNumber);
	}


	//this shows the chosen number of stard in the UI panel
	public void StarClicked()
	{
		// Relies on each star button's GameObject being named "1" to "5"; any other selected
		// object is ignored.
		EventSystem m_System = EventSystem.current;
		if (m_System == null)
			return;

		var selectedObject = m_System.currentSelectedGameObject;
		if (selectedObject == null)
			return;

		switch(selectedObject.name)
		{
		
		case "1":
			showNumberOfStars (1);			
			break;
		case "2":
			showNumberOfStars (2);			
			break;
		case "3":
			showNumberOfStars (3);			
			break;
		case "4":
			showNumberOfStars (4);			
			break;
		case "5":
			showNumberOfStars (5);			
			break;
		default:
			break;
		}


	}

	//checking if user already rated
	private bool hasUserAlreadyRated()
	{
		return PlayerPrefs.GetInt("userAlreadyRated",0) == 1;
	}

	private void setItRated()
	{
		PlayerPrefs.SetInt("userAlreadyRated",1);
	}

	private void showNumberOfStars(int numberOfStarsToShow)
	{
		chosenNumberOfStars = numberOfStarsToShow;
		numberOfStarsToShow=numberOfStarsToShow-1;
		// Example: 3 stars gives indices 0 to 2 gold and the rest gray, however many buttons are
		// listed.
		for (int x = 0; x < buttonsOutletList.Count;x++) 
		{
			if (x <= numberOfStarsToShow) 
			{
				buttonsOutletList [x].transform.GetComponent<Image>().sprite=goldStar;
			} 
			else 
			{
				buttonsOutletList [x].transform.GetComponent<Image>().sprite=grayStar;
			}

		}
	}


	//the submit button 
	public void OKRateNowButtonClicked()
	{

		// Only showNumberOfStars sets the count, so it is 0 or 1 to 5; 1 to 3 is low, 4 and 5 are
		// high.
		if (chosenNumberOfStars == 0) 
		{
			pleaseRateText.text="PLEASE SELECT NUMBER OF STARS FIRST";
		}
		else if (chosenNumberOfStars>0 && chosenNumberOfStars<4)
		{
			Under3StarClick ();
		}
		else
		{
			Over3StarClick (); 
		}

	}



	private void hidePanels()
	{
		mainPanel.SetActive (false);
		ratePanel.SetActive (false);
		thanksPanel.SetActive (false);

	}
		
	public void OkButtonOnThankyou()
	{
		hidePanels ();
		SceneManager.LoadScene(sceneToLoad);
	}
	//if user rates under three stars
	public void Under3StarClick()
	{
		Debug.Log ("under 3 starts clicked");
		ratePanel.SetActive (false);
		thanksPanel.SetActive (true);
		setItRated ();

	}

	//if user rates over three stars
	public void Over3StarClick()
	{
		Debug.Log ("Over 3 starts clicked");
		Application.OpenURL (ANDROIDURL);
		awardDiamonds ();
		// Marked rated before the scene loads so the prompt is not shown again.
		setItRated ();
		hidePanels ();
		SceneManager.LoadScene(sceneToLoad);
	}

	//TO PROMPT THE RATE DIALOGUE
	private void PromptPopup()
	{
		mainPanel.SetActive (true);
		ratePanel.SetActive (true);
	}


	public void CheckIfPromptRateDialogue()
	{
		if (hasUserAlreadyRated () == true) 
		{
			Debug.Log ("USER HAS ALREADY RATED YOUR SHIT");
			hidePanels ();
		} 
		else 
		{
			

			// The stored counter shares its key name with the threshold field but holds the count.
			int numberOfLevelsPlayed = PlayerPrefs.GetInt ("NumberOfLevelPlayedToShowRateUs", 0);
			numberOfLevelsPlayed = numberOfLevelsPlayed + 1;

			// The count is saved only while under the threshold. With a threshold of 3, the fourth
			// call prompts, and every call after that prompts until the player rates.
			if (numberOfLevelsPlayed > NumberOfLevelPlayedToShowRateUs) {
				PromptPopup ();
			} 
			else 
			{
				hidePanels ();
				PlayerPrefs.SetInt ("NumberOfLevelPlayedToShowRateUs", numberOfLevelsPlayed);
				PlayerPrefs.Save ();
			}
		}
	} 
}
