// Replacement for NGUI: UITexture keeps its texture; MakePixelPerfect takes the texture's size.
using UnityEngine;

public class UITexture : UIBasicSprite
{
	public Texture mainTexture;

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		if (mainTexture != null)
		{
			width = mainTexture.width;
			height = mainTexture.height;
		}
	}
}
