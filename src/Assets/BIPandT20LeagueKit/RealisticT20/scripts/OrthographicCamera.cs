/*
 * Rescales the attached camera's orthographic size once, in Awake, so a scene framed for
 * screenResolution keeps its horizontal extent on the real screen.
 */
using UnityEngine;

public class OrthographicCamera : MonoBehaviour
{
	public Vector2 screenResolution;
	void Awake()
	{
		Camera camera = GetComponent<Camera>();
		float sizeDesired = camera.orthographicSize;

		float aspectDesired = screenResolution.y / screenResolution.x;
		float aspectReal = ((float)Screen.height) / ((float)Screen.width);

		// Orthographic size is half the view height, so scaling it by the aspect ratio keeps width
		// fixed; for example, 1280x720 designed (0.5625) shown on 1024x768 (0.75) gives size
		// ×1.333. screenResolution.x must be nonzero.
		float sizeScaled = sizeDesired / aspectDesired * aspectReal;
		
		camera.orthographicSize = sizeScaled;
	}

	void Start ()
	{

	}

}
