// Stand-in for Unity's UI components (UnityEngine.UI) that the game's scripts call: they keep their state
// and draw nothing. A Button holds the handler that the inspector wires to it.
using UnityEngine;

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;

		public RectTransform rectTransform {
			get { return transform as RectTransform; }
		}
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public float fillAmount = 1;
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
		public System.Action onClick;
	}
}
