/*
 * Checks changing outfits. A change spins her with three spiral effects, then stores the outfit as
 * current, expected and in PlayerPrefs. Resuming a locked outfit she wears offers the store, or
 * falls back to the last unlocked one. The face check blends the face material's green toward red
 * and back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ChangeClothesTests
{
	/// <summary>
	/// Counts the live spiral effect clones by their object name.
	/// </summary>
	static int Spirals() { return Object.FindObjectsOfType(typeof(Animation)).Count(a => a.name == "item_effect_spiral(Clone)"); }

	[Fact]
	public void SheSpinsIntoAnOutfitAndALockedOneAsksToBeBoughtOrGoesBackToTheLastUnlocked()
	{
		GameSceneCharacter she = Steps.She(SceneId.Bedroom);
		Host.Execute("run GameActionCharacterChangeCategory category=Dress");
		Assert.True(Spirals() == 3 && Vector3.Angle(she.transform.forward, Vector3.forward) > 10f);
		Host.Execute("wait 3");
		Assert.True(Spirals() == 0 && Vector3.Angle(she.transform.forward, Vector3.forward) < 0.1f);
		Assert.Equal("Dress Dress Dress", she.GetCategory() + " " + GameDirector.GetExpectedCharacterCategory() + " " + PlayerPrefs.GetString("character_category_current"));
		Host.Execute("run GameActionCharacterChangeCategory category=Yoga preivewCategory=false");
		Assert.Equal("Yoga Dress", she.GetCategory() + " " + she.GetLastUnlockedCategory());
		// Alert Yes sets the storeroom's clothes as the next place while she keeps Yoga; alert No
		// brings Dress back after the wait.
		Steps.Do("run GameActionCharacterResumeCategory", "alert Yes");
		Assert.Equal("Storeroom Clothes Yoga", GameDirector.GetExpectedSceneId() + " " + GameDirector.GetExpectedProductType() + " " + she.GetCategory());
		Steps.Do("run GameActionCharacterResumeCategory", "alert No", "wait 3");
		Assert.Equal(CharacterCategory.Dress, she.GetCategory());
	}

	[Fact]
	public void HerFaceBlendsToRedAndBack()
	{
		GameSceneCharacter she = Steps.She(SceneId.Bedroom);
		Material face = she.GetComponent<SkinnedMeshRenderer>().sharedMaterials.Last(m => m.name.StartsWith("tou"));
		Host.Execute("run GameActionCharacterChangeFace faceState=Red faceChangeDuration=1");
		Assert.InRange(face.color.g, 0.68f, 0.99f);
		Host.Execute("wait 1");
		Assert.Equal(0.672f, face.color.g, 0.001f);
		Steps.Do("run GameActionCharacterChangeFace faceState=Normal faceChangeDuration=1", "wait 1");
		Assert.Equal(1f, face.color.g, 0.001f);
	}
}
