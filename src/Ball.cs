/*
 * Moves the ball every frame. X advances linearly with the frame time. Y is recomputed from the
 * time since the last launch or bounce, starting from initialPosition.y and signed by
 * ballDirection. Positions can be recorded into one of six per-ball path lists. When the ball
 * crosses a horizontal boundary in the matching game state, runs are awarded or the game manager
 * is reset, and resetBall disables the component so Update stops.
 */
using UnityEngine;
using System.Collections.Generic;

public class Ball : MonoBehaviour {
	public float updateTime;
	private float updateTimer;

	#region PHYSICS
	private float gravity = 9.8f;
	public Vector2 ballVelocity;
	public Vector2 initialPosition;
	public Vector2 initialResetPosition;
	public Vector2 screenHorizontalBoundaries;
	public float basePosition;
	public float yDist;
	private int ballDirection;
	#endregion

	#region FIELD POSITIONS

	public float run_1_pos;
	public float run_2_pos;
	public float run_3_pos;
	public float run_4_pos;
	public float run_6_pos;


	public RunBoard run_1;
	public RunBoard run_2;
	public RunBoard run_3;
	public RunBoard run_4;
	public RunBoard run_6;

	#endregion

	private AudioSource _audio;

	public List<Vector3>[] ballPaths;
	private bool canSaveBallPath;
	private int currentBallIndex;

	private void Awake(){
		initialResetPosition = transform.position;
		_audio = GetComponent<AudioSource>();

		// There is one path list per delivery of an over, so currentBallIndex must stay in the
		// range 0 to 5.
		ballPaths = new List<Vector3>[6];
		for (int i = 0; i < 6; i++) {
			ballPaths[i] = new List<Vector3>();
		}
		currentBallIndex = 0;
	}

	// Use this for initialization
	void Start () {
		ballDirection = -1;
	}
	
	// Update is called once per frame
	void Update () {

		/*===== POSITION UPDATING =====*/
		Vector3 pos = transform.position;
		
		//for x axis
		pos.x += ballVelocity.x * Time.deltaTime;
		//for y axis
		yDist = ballVelocity.y * updateTime + 0.5f * gravity * updateTime * updateTime;
		// With velocity.y 2 and updateTime 0.5, yDist = 1 + 1.225 = 2.225, so a ballDirection of
		// -1 puts the ball 2.225 below its start.
		pos.y = initialPosition.y + ballDirection * yDist;


		transform.position = pos;

		// On passing the base, the ball turns upward and restarts its arc from the base with 40%
		// of its current vertical speed. For example, 0.4 * (2 + 9.8 * 0.5) = 2.76.
		if (pos.y < basePosition) {
			ballDirection = 1;
			ballVelocity.y = 0.4f * (ballVelocity.y + gravity * updateTime);
			initialPosition.y = basePosition;
			// This clamp changes only the recorded path point; the transform already keeps this
			// frame's position below the base.
			pos.y = basePosition;
			updateTime = 0f;
		}
		if(canSaveBallPath){
			ballPaths[currentBallIndex].Add(pos);
		}
		/*===== BALL IN FIELD LOGIC ======*/
		if(pos.x > screenHorizontalBoundaries.x && GameManager.getInstance().getGameState() == GameManager.GameState.GAME_STATE_UPDDATE_FIELD_BALL){
			float yPos = transform.position.y;
			// The boards are checked from lowest to highest, and the first runPosition above the
			// ball's y decides the runs. A ball above all of them scores 6.
			if(yPos < run_1.runPosition){
				//1 run
				run_1.onHit();
				GameManager.getInstance().onRunsScored(1);
			}
			else if(yPos < run_2.runPosition){
				//2 run
				run_2.onHit();
				GameManager.getInstance().onRunsScored(2);
			}
			else if(yPos < run_3.runPosition){
				//3 run
				run_3.onHit();
				GameManager.getInstance().onRunsScored(3);
			}
			else if(yPos < run_4.runPosition){
				//4 run
				run_4.onHit();
				GameManager.getInstance().onRunsScored(4);
			}
			else{
				//6 run
				run_6.onHit();
				GameManager.getInstance().onRunsScored(6);
			}
			resetBall();
		}
		else if(pos.x < screenHorizontalBoundaries.y && GameManager.getInstance().getGameState() == GameManager.GameState.GAME_STATE_UPDDATE_BOWLING_BALL){
			resetBall();
			GameManager.getInstance().resetGameManager();
		}
		// updateTime measures time since the last launch or bounce for the arc formula.
		// updateTimer measures time since the last reset and is what getUpdateTime returns.
		updateTime += Time.deltaTime;
		updateTimer += Time.deltaTime;
	}

	public void setGravity(float g){
		gravity = g;
	}

	public List<Vector3>[] getBallPath(){
		return ballPaths;
	}

	#region PUBLIC METHODS

	public void resetBall(){
		enabled = false;
		initialPosition = initialResetPosition;
		// The start height is randomised between -0.5 and 0, so each delivery begins at a slightly
		// different height.
		initialPosition.y = Random.Range (-0.5f, 0f);
		transform.position = initialPosition;
		resetUpdateTime ();
		GameManager.getInstance ().updateBallStatus ();
		updateTimer = 0f;
	}

	public void resetUpdateTime(){
		updateTime = 0;
	}

	public void setBallVelocity(Vector2 velocity){
		ballVelocity = velocity;
		// Starts a new arc from wherever the ball is now, with the time reset to zero.
		initialPosition = transform.position;
		updateTime = 0;
	}

	public void setBallDirection(int dir){
		ballDirection = dir;
	}

	public void setBasePosition(float pos){
		basePosition = pos;
	}

	public void setSaveBallPath(bool save){
		canSaveBallPath = save;
	}

	public void incrementBallIndex(){
		currentBallIndex ++;
	}

	public void resetCurrentBallIndex(){
		currentBallIndex = 0;
	}

	/// <summary>
	/// Only the recorded points are cleared here; currentBallIndex is reset separately by
	/// resetCurrentBallIndex.
	/// </summary>
	public void onOverCompleted(){
		for (int i = 0; i < 6; i++) {
			ballPaths[i].Clear();
		}
	}

	public float getUpdateTime(){
		return updateTimer;
	}

	private void OnCollisionEnter2D (Collision2D col){
		Debug.Log ("col = " + col);
	}
	#endregion

	public void playBatHitSound(){
		_audio.Play ();
	}
}
