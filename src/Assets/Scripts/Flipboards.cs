/*
 * Shows the flipboard for a run count; when its animation completes, hides every board and this
 * object, then asks the game manager to update the inning status.
 */
using UnityEngine;

public class Flipboards : MonoBehaviour {

	public GameObject[] flipBoards;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void showFilpBoard(int runs)
	{
		int index = 0;
		// Six runs map to index 4 and seven to 5; zero, five or any unlisted value keeps index 0,
		// the same board as one run.
		switch (runs) {
		case 0:
			break;
		case 1:
			index = 0;
			break;
		case 2:
			index = 1;
			break;
		case 3:
			index = 2;
			break;
		case 4:
			index = 3;
			break;
		case 6:
			index = 4;
			break;
		case 7:
			index = 5;
			break;
		}
		gameObject.SetActive (true);
		flipBoards [index].SetActive (true);
	}
	public void onAnimationCompleted()
	{
		for (int i = 0; i < flipBoards.Length; i++) {
			        flipBoards [i].SetActive (false);
				}
		gameObject.SetActive (false);
		GameManager.getInstance ().updateInningStatus ();
	}

	public void hideAllFlipboards()
	{
		// Same hiding as onAnimationCompleted, but without updating the inning status.
		gameObject.SetActive (false);
		for (int i = 0; i < flipBoards.Length; i++) {
			flipBoards [i].SetActive (false);
		}
	}
}
