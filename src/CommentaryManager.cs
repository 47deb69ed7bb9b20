/*
 * Plays a randomly chosen commentary clip when none is already playing.
 */
using UnityEngine;

public class CommentaryManager : MonoBehaviour {
	private AudioSource _audioSource;
	public AudioClip[] _clips;
	private int totalclips = 1;

	void Awake () {
		_audioSource = GetComponent<AudioSource> ();
		totalclips = _clips.Length;
	}

	public void playCommentary(int runs){
		// The int overload of Random.Range excludes its upper bound, so every clip index can be
		// drawn.
		_audioSource.clip = _clips [Random.Range (0, totalclips)];
		if (!_audioSource.isPlaying) {
			_audioSource.Play ();
		}
	}
}
