// Stand-in for NGUI's UIEventListener: onPress is raised when the host or a test calls Press.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void BoolDelegate(GameObject go, bool state);

	public BoolDelegate onPress;

	public static UIEventListener Get(GameObject pObj)
	{
		UIEventListener tmpListener = pObj.GetComponent<UIEventListener>();
		if (tmpListener == null)
		{
			tmpListener = pObj.AddComponent<UIEventListener>();
		}
		return tmpListener;
	}

	public void Press(bool pIsPressed)
	{
		if (onPress != null)
		{
			onPress(gameObject, pIsPressed);
		}
	}
}
