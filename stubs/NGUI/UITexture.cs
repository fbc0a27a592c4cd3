// Stand-in for NGUI's UITexture widget: keeps alpha and texture, draws nothing, sizes nothing.
using UnityEngine;

public class UITexture : MonoBehaviour
{
	public float alpha = 1.0f;
	public Texture mainTexture;

	public void MakePixelPerfect()
	{
	}
}
