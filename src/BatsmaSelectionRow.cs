/*
 * Colours one batsman row: yellow when highlighted, white when not, and red and non-interactable
 * once picked. Highlight changes skip picked rows, so those rows stay red.
 */
using UnityEngine;
using UnityEngine.UI;

public class BatsmaSelectionRow : MonoBehaviour {
	public Text name; 
	public Text skill; 
	
	public void setClicked(){
		if (GetComponent<Button> ().interactable) {
			GetComponent<Image> ().color = Color.yellow;
		}
	}

	public void setUncliked(){
		if (GetComponent<Button> ().interactable) {
			GetComponent<Image> ().color = Color.white;
		}
	}

	public void selected(){
		GetComponent<Image> ().color = Color.red;
		GetComponent<Button> ().interactable = false;
	}
}
