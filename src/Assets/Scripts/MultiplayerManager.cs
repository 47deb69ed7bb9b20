/*
 * Starts a Google Play Games real-time quick match and acts as its room listener; each callback
 * only writes its name, and for some a value, into UIController's gameInfo text.
 */
using UnityEngine;
using GooglePlayGames.BasicApi.Multiplayer;

public class MultiplayerManager : MonoBehaviour, RealTimeMultiplayerListener {

	public void makeAMultiplayerMatch() {
		setDebugMessage ("makeAMultiplayerMatch");

		
		// Asks for one to three opponents with variant 0, and passes itself so the platform calls
		// back the listener methods below.
		GooglePlayGames.PlayGamesPlatform.Instance.RealTime.CreateQuickGame(1, 3, 0, this);
	}

	/* All below method implemetation are the methods to be overridden from RealTimeMultiplayerListener*/
	public void OnRoomConnected(bool success) {
		setDebugMessage ("OnRoomConnected " + success);

	}

	public void OnLeftRoom() {
		setDebugMessage ("OnLeftRoom");

	}

	public void OnPeersConnected(string[] peers) {
		setDebugMessage ("OnPeersConnected");

	}

	public void OnParticipantLeft(Participant participant) {
		setDebugMessage ("OnParticipantLeft");

	}

	public void OnPeersDisconnected(string[] peers) {
		setDebugMessage ("OnPeersDisconnected");

	}

	public void OnRoomSetupProgress(float percent) {
		setDebugMessage ("OnRoomSetupProgress " + percent);

	}

	public void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data) {
		setDebugMessage ("OnRealTimeMessageReceived");

	}

	/// <summary>
	/// Overwrites the text rather than appending, so only the latest callback is visible.
	/// </summary>
	void setDebugMessage(string msg) {
		GameManager.getInstance().GetComponent<UIController> ().gameInfo.text = msg;
	}
}
