using UnityEngine;

public class FlipBoardAnims : MonoBehaviour {


	/// <summary>
	/// Raises the animation completed event.
	/// </summary>
	public void onAnimationCompleted()
	{
		// The parent object must carry a Flipboards component, otherwise this call throws.
		transform.parent.GetComponent<Flipboards> ().onAnimationCompleted ();
	}
}
