using UnityEngine;

/// <summary>
/// The bubble over the main character's head showing what she asks for: sleep while she sleeps,
/// food or bed when her idle mood is hungry or sleepy, nothing otherwise.
/// </summary>
[RequireComponent(typeof(GUITexture))]
[AddComponentMenu("Game/UI/GUI View (Texture) - Bubble")]
public class GameGuiViewTextureBubble : GameGuiViewTexture
{
	public Texture2D[] contentTextures;		// one per UIBubbleContentType, by value
	
	private int contentIndex = -1;		// shown content, -1 before the first update
	
	protected override void UpdateContent()
	{
		UIBubbleContentType tmpContentType = UIBubbleContentType.Non;
		GameSceneCharacter tmpCharacter = GameDirector.GetMainCharacter();
		if (tmpCharacter && tmpCharacter.gameObject.activeInHierarchy)
		{
			Bounds tmpBounds = tmpCharacter.GetBounds();
			PlaceAtWorldPosition(tmpBounds.center + Vector3.up * tmpBounds.extents.y);
			tmpContentType = GetWish(tmpCharacter);
		}
		
		if ((int)tmpContentType != contentIndex)
		{
			contentIndex = (int)tmpContentType;
			UpdateTexture(contentTextures != null && contentIndex < contentTextures.Length ? contentTextures[contentIndex] : null);
		}
		
		base.UpdateContent();
	}
	
	private static UIBubbleContentType GetWish(GameSceneCharacter pCharacter)
	{
		CharacterState tmpState = pCharacter.GetState();
		if (tmpState == CharacterState.Sleeping || tmpState == CharacterState.SleepingSmoothly)
		{
			return UIBubbleContentType.Sleeping;
		}
		
		switch (pCharacter.GetIdleState())
		{
		case CharacterIdleState.IdleHungry:
			return UIBubbleContentType.WantEat;
		case CharacterIdleState.IdleSleepy:
			return UIBubbleContentType.WantSleep;
		default:
			return UIBubbleContentType.Non;
		}
	}
}
