/*
 * Handles an exit dialog's two buttons: both hide the dialog, then yes leaves the match and
 * returns home, while no resumes play.
 */
using UnityEngine;

public class ExitConfirmation : MonoBehaviour {
	
	public void onYes(){
		this.gameObject.SetActive (false);
		GameManager.getInstance ().exitFromIngame ();
		GameManager.getInstance().GetComponent<UIController> ().gotoHome ();
	}
	
	public void onNo(){
		this.gameObject.SetActive (false);
		GameManager.getInstance ().onResume ();
	}
	
	
}
