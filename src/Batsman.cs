/*
 * Drives the batsman model and tracks the two batsmen at the crease by player id, where -1 marks
 * an empty slot. setBatsmanTeam switches to the model for the given team and takes its Animator,
 * and setAnimatioinState sets that Animator's AnimId parameter. currentStrikeId picks which slot's
 * name is written to the score bar from the team's player XML.
 */
using UnityEngine;

public class Batsman : MonoBehaviour {
	public struct BatsmanInfo{
		public int playerId;
		public int runsScored;
		public int ballsPlayed;
	}

	private Animator _animator;
	private float perfectFrameTime;
	private float updateTime;
	private int currentStrikeId;
	public ParticleSystem shotHitEffect;
	public Transform batsmanContainer;

	/// <summary>
	/// Slots 0 and 1 hold the two batsmen; currentStrikeId indexes the one on strike.
	/// </summary>
	private BatsmanInfo[] batsmanInfo;

	private void Awake(){
		batsmanInfo = new BatsmanInfo[2];
		currentStrikeId = 0;
		perfectFrameTime = 0.075f;
		_animator = GetComponent<Animator>();
		batsmanInfo [0].playerId = -1;
		batsmanInfo [1].playerId = -1;
	}

	// Use this for initialization
	void Start () {
		
	}

	public void playShotHitEffect(){
		shotHitEffect.Play ();
	}
	// Player animation crontoller

	public void setAnimatioinState(int state){
		updateTime = 0f;
		_animator.SetInteger ("AnimId", state);
	}

	public float getPerfectTime(){
		return perfectFrameTime;
	}

	public void setBatsmanTeam(TournamentManager.TournamentTeamIds team){
		foreach (Transform child in batsmanContainer) {
			if(child.GetComponent <TeamInfo>().teamId == team){
				child.gameObject.SetActive(true);
				_animator = child.GetComponent<Animator>();
			}
			else{
				child.gameObject.SetActive(false);
			}
		}
	}

	public void clearBatsman(){
		batsmanInfo [0].playerId = -1;
		batsmanInfo [1].playerId = -1;
	}

	public void updateBatsmanInfo(){
		GameManager.getInstance()._scoreBar.batsmanInfo_name.text 
										= GameManager.getInstance().userTeamPlayersData.Item(batsmanInfo[currentStrikeId].playerId).SelectSingleNode("Name").InnerText;
	}

	#region SET UP BATSMAN

	public void setBatsman(int id){
		int batsmanId = 0;
		// Fills slot 0 when it is empty, otherwise slot 1, replacing whoever is already there.
		if (batsmanInfo [0].playerId == -1) {
			batsmanId = 0;
		}
		else{
			batsmanId = 1;
		}
		batsmanInfo [batsmanId].playerId = id;
		updateBatsmanInfo ();
		Debug.Log ("id = " + id);
	}

	public void setBatsmanOut(){
		batsmanInfo [currentStrikeId].playerId = -1;
	}
	public void changeBatsmanStrike(){
		// Strike never rotates in these two modes.
		if (GameManager.getInstance ().getGameMode () == GameManager.GameModes.LEGEND_BATTING || GameManager.getInstance().getGameMode() == GameManager.GameModes.CAREER) {
			return;
		}
		// Toggles between 0 and 1: 0 becomes -1 and then 1, while 1 becomes 0 and stays 0.
		currentStrikeId--;
		currentStrikeId = Mathf.Abs (currentStrikeId);
		updateBatsmanInfo ();
	}

	#endregion
}
