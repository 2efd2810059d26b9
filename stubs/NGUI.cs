// Stand-in for the NGUI kit, which cannot be had here: only the members that src/ and the example
// host call. Nothing is drawn; a label's text is a plain value that the host prints.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UIAnchor : MonoBehaviour { }

public class UITexture : MonoBehaviour
{
	public Vector2 relativeSize = new Vector2(1, 1);
}
