/*
 * Plays a randomly chosen photo pose for the character. The pose comes from the category's sticker
 * pose list when isSticker is set and from its photo pose list otherwise. The same pose is never
 * picked twice in a row when more than one is available.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PhotoStickerProfile {
	public string								photoFrameName;
	public Vector3 								characterPosition;
	public Vector3								characterEulerAngles;
	public Vector3								characterScale;
	public List <CharacterAnimation>			photoAvailablePoseAnimationIds;
}

[AddComponentMenu ("Game/Action/Character ShowPose")]
public class GameActionCharacterShowPose : GameActionCharacterPlayAnimation {
		
	public bool				isSticker;
	
	private List <CharacterAnimation>		availablePoseAnimationIds;
	private int								lastPoseIndex = -1;
	
	protected override void Init ()
	{
		base.Init();
		if (isSticker) {
			var photoStickerInfo = GameDirector.GetCharacterCategoryPhotoStickerInfo (character.GetCategory ());
			availablePoseAnimationIds = photoStickerInfo.photoAvailablePoseAnimationIds;
		}
		else
			availablePoseAnimationIds = GameDirector.GetCharacterCategoryPhotoAvailablePoseAnimationIds(character.GetCategory());
	}
	
    protected override IEnumerator ActionProcess (int paramName = -1)
    {
		int poseIndex = Random.Range (0, availablePoseAnimationIds.Count);
		// A repeat steps to the next pose with wrap-around: with 4 poses and a last index of 3, a
		// roll of 3 becomes 0. With a single pose, the same pose repeats.
		if (poseIndex == lastPoseIndex) {
			poseIndex = (lastPoseIndex + 1) % availablePoseAnimationIds.Count;
		}

		characterAnimationType = availablePoseAnimationIds[poseIndex];

		yield return StartCoroutine (base.ActionProcess (paramName));
		
		// Stored only after the base animation completes.
		lastPoseIndex = poseIndex;
	}
}
