/*
 * Lists players from the user team's XML in pre-made rows and lets the user pick two openers.
 * onBatsmanSelect moves the yellow highlight, and onSelect locks the chosen row and hands its id
 * to Batsman. The second confirmation hides the panel and starts the match.
 */
using UnityEngine;
using System.Xml;
using UnityEngine.UI;

public class BatsmanSelection : MonoBehaviour {
	public Transform batsmanRowsContainer; 
	private int selectedRow;
	private int selectedBatsman;
	private bool isOpenersSelected;

	public void createBatsmanSelection(){
		isOpenersSelected = false;
		resetAllRows ();
		XmlNodeList teamPLayers = GameManager.getInstance ().userTeamPlayersData;
		int inc = 0;
		foreach (XmlNode XN in teamPLayers) {
			// Only the first eleven players are written into rows.
			if(inc < 11){
				batsmanRowsContainer.GetChild(inc).GetComponent<BatsmaSelectionRow>().name.text = XN.SelectSingleNode("Name").InnerText;
				batsmanRowsContainer.GetChild(inc).GetComponent<BatsmaSelectionRow>().skill.text = XN.SelectSingleNode("Batting").InnerText;
			}
			inc ++;
		}
		gameObject.SetActive (true);
		selectedRow = 0;
		selectedBatsman = selectedRow;
		onBatsmanSelect (selectedBatsman);
	}

	public void showBatsmanSelection(){
		gameObject.SetActive (true);
	}

	public void onBatsmanSelect(int batsmanId){
		batsmanRowsContainer.GetChild (selectedRow).GetComponent<BatsmaSelectionRow> ().setUncliked ();
		selectedRow = batsmanId;
		batsmanRowsContainer.GetChild (selectedRow).GetComponent<BatsmaSelectionRow> ().setClicked ();
		selectedBatsman = selectedRow;
	}
	
	public void onSelect(){
		// selectedBatsman is set to -1 after each confirmation, so pressing select again before
		// picking a new row does nothing.
		if (selectedBatsman > -1 && selectedBatsman < 11) {
			batsmanRowsContainer.GetChild(selectedBatsman).GetComponent<BatsmaSelectionRow>().selected();
		}
		else{
			return;
		}
		// On the second confirmation, startCricketGame runs before the second opener is passed to
		// setBatsman below.
		if (isOpenersSelected) {
			gameObject.SetActive(false);
			GameManager.getInstance().startCricketGame();
		}
		isOpenersSelected = true;
		GameManager.getInstance ().batsman.setBatsman (selectedBatsman);
		selectedBatsman = -1;
	}

	public void resetAllRows(){
		foreach (Transform child in batsmanRowsContainer) {
			child.GetComponent<Button>().interactable = true;
			child.GetComponent<BatsmaSelectionRow> ().setUncliked();
		}
	}
}
