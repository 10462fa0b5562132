// Stand-in for 2D Toolkit's tk2dSprite and tk2dButton, an outside plug-in that no registry
// serves: a sprite keeps its name and colour, a button sends its message on mouse up.
using UnityEngine;

public class tk2dSprite : MonoBehaviour {

	/// <summary>Blank placeholder art until the scripts set a sprite.</summary>
	public string spriteName = "blank";
	public Color color = new Color (1f, 1f, 1f, 1f);

	public void SetSprite (string name) {
		spriteName = name;
	}
}

public class tk2dButton : MonoBehaviour {

	public GameObject targetObject;
	public string messageName;

	void OnMouseUp () {
		targetObject.SendMessage (messageName);
	}
}
