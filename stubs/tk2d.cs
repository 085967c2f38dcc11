// Stand-in for 2D Toolkit (tk2d), a renderer's UI kit that no registry serves: sprites and text
// meshes only keep what they would show; buttons answer the touches of UnityEngine's Input.
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	public string spriteName;
	public Color color = new Color(1, 1, 1, 1);
	public int RenderLayer;

	public void SetSprite(string name) {
		spriteName = name;
	}
}

public class tk2dTextMesh : MonoBehaviour {
	public string text = "";
	public Color color = new Color(1, 1, 1, 1);
	/// <summary>What the mesh shows: the text at the last Commit.</summary>
	public string shown = "";

	public void Commit() {
		shown = text;
	}
}

public class tk2dButton : MonoBehaviour {
	public delegate void ButtonHandlerDelegate(tk2dButton source);
	public event ButtonHandlerDelegate ButtonDownEvent;
	public event ButtonHandlerDelegate ButtonUpEvent;
	public event ButtonHandlerDelegate ButtonPressedEvent;
	/// <summary>The finger holding the button, -1 when none.</summary>
	public int finID = -1;
	public Camera viewCamera;

	void Update () {
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch(i);
			if (finID == -1 && touch.phase == TouchPhase.Began && IsOver(touch)) {
				finID = touch.fingerId;
				if (ButtonDownEvent != null) ButtonDownEvent(this);
			}
			else if (touch.fingerId == finID && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)) {
				if (ButtonUpEvent != null) ButtonUpEvent(this);
				if (touch.phase == TouchPhase.Ended && IsOver(touch) && ButtonPressedEvent != null) ButtonPressedEvent(this);
				finID = -1;
			}
		}
	}

	bool IsOver(Touch touch) {
		return gameObject.GetComponent<Collider>().Meets(viewCamera.ScreenToWorldPoint(touch.position), new Vector3(0, 0, float.PositiveInfinity));
	}
}
