// Stand-in for NGUI's UITexture widget: keeps alpha and texture, draws nothing.
using UnityEngine;

public class UITexture : MonoBehaviour
{
	public float alpha = 1.0f;
	public Texture mainTexture;
	public int width = 100;
	public int height = 100;

	public void MakePixelPerfect()
	{
		if (mainTexture != null)
		{
			width = mainTexture.width;
			height = mainTexture.height;
		}
	}
}
