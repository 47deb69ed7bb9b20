/*
 * Shows one of two timed popups, hiding the banner ad and pausing the game while it is up. Update
 * runs only while a popup is showing; once more than two seconds have passed, it closes the popup
 * and unpauses the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementPopups : MonoBehaviour {

	public GameObject shortPopupObj;
	public Text shortPopupLabel;

	public GameObject mediumPopupObj;
	public Text mediumPopupLabel;
	public Text mediumPopupDesc;

	private float updateTime;
	private GameObject currentPopUp;

	/// <summary>
	/// The component starts disabled so that Update does not run, or touch currentPopUp, before a
	/// show method has set it.
	/// </summary>
	private void Awake(){
		enabled = false;
	}

	private void Update(){
		if (updateTime > 2f) {
			currentPopUp.SetActive(false);
			gameObject.SetActive(false);
			enabled = false;
			GameManager.getInstance().pauseGameManager(false);
		}
		updateTime += Time.deltaTime;
	}
	
	// Show Short PopUp
	public void showShortPopup(string text){
		GameManager.getInstance ().hideBannerAd ();
		Debug.Log ("popup => " + text);
		// Resetting the timer lets a new popup restart the two-second window, even if another
		// popup is still showing.
		updateTime = 0f;
		gameObject.SetActive (true);
		shortPopupObj.SetActive (true);
		shortPopupLabel.text = "" + text;
		currentPopUp = shortPopupObj;
		enabled = true;
		GameManager.getInstance ().pauseGameManager (true);
	}

	//Show Medium PopUp
	public void showMediumPopup(string text , string desc){
		GameManager.getInstance ().hideBannerAd ();
		updateTime = 0f;
		gameObject.SetActive (true);
		mediumPopupObj.SetActive (true);
		mediumPopupLabel.text = "" + text;
		mediumPopupDesc.text = "" + desc;
		currentPopUp = mediumPopupObj;
		enabled = true;
		GameManager.getInstance ().pauseGameManager (true);
	}
}
