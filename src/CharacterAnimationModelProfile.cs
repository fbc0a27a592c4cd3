/*
 * Describes a model resource whose animation clips are copied onto the main character under
 * CharacterAnimation keys, with an optional sound for each key and a lookup of item names. The
 * load methods create an instance of the model named modelName, take clips by name from its
 * Animation component, pass them to the main character's AddAnimationClip, and destroy the
 * instance. The unload methods remove clips by key. Each method returns false when the profile or
 * the model is not set up.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterAnimationModelProfile
{
	public string modelName = null;
	public Dictionary<CharacterAnimation, string> animationNames = null;
	public Dictionary<CharacterAnimation, string> additiveItemNames = null;
	public Dictionary<CharacterAnimation, string> additiveAudioNames = null;
	
	public virtual bool LoadCharacterAnimations()
	{
		if (string.IsNullOrEmpty(modelName))
		{
			return false;
		}
		if (animationNames == null)
		{
			return false;
		}
		if (animationNames.Count <= 0)
		{
			return false;
		}
		
		// The clips are read from a temporary instance; every failure path after this point
		// destroys it before returning.
		GameObject itemObj = Object.Instantiate(Resources.Load(modelName)) as GameObject;
		if (!itemObj)
		{
			return false;
		}
		if (!itemObj.animation)
		{
			Object.Destroy(itemObj);
			return false;
		}
		if (itemObj.animation.GetClipCount() <= 0)
		{
			Object.Destroy(itemObj);
			return false;
		}
		
		GameSceneCharacter mainCharacter = GameDirector.GetMainCharacter();
		foreach (KeyValuePair<CharacterAnimation, string> kvPair in animationNames)
		{
			AudioClip additiveAudio = null;
			if (additiveAudioNames != null && additiveAudioNames.ContainsKey(kvPair.Key))
			{
				additiveAudio = Resources.Load(additiveAudioNames[kvPair.Key]) as AudioClip;
				// A missing sound only logs a warning; the clip is still added, with null audio.
				if (!additiveAudio)
				{
					Debug.LogWarning("audioClip can't found:" + additiveAudioNames[kvPair.Key]);
				}
			}
			
			// The dictionary value is the clip name inside the model.
			mainCharacter.AddAnimationClip(kvPair.Key, itemObj.animation.GetClip(kvPair.Value), additiveAudio);
		}
		
		Object.Destroy(itemObj);
		
		return true;
	}
	
	public virtual bool UnloadCharacterAnimations()
	{
		if (animationNames == null)
		{
			return false;
		}
		if (animationNames.Count <= 0)
		{
			return false;
		}
		
		GameSceneCharacter mainCharacter = GameDirector.GetMainCharacter();
		// Removes every key listed in animationNames, whether or not it was loaded.
		foreach (KeyValuePair<CharacterAnimation, string> kvPair in animationNames)
		{
			mainCharacter.RemoveAnimationClip(kvPair.Key);
		}
		
		return true;
	}
	
	public virtual bool LoadCharacterAnimation(CharacterAnimation pAnimType)
	{
		if (string.IsNullOrEmpty(modelName))
		{
			return false;
		}
		if (animationNames == null)
		{
			return false;
		}
		if (animationNames.Count <= 0)
		{
			return false;
		}
		if (!animationNames.ContainsKey(pAnimType))
		{
			return false;
		}
		
		GameObject itemObj = Object.Instantiate(Resources.Load(modelName)) as GameObject;
		if (!itemObj)
		{
			return false;
		}
		if (!itemObj.animation)
		{
			Object.Destroy(itemObj);
			return false;
		}
		if (itemObj.animation.GetClipCount() <= 0)
		{
			Object.Destroy(itemObj);
			return false;
		}
		
		GameSceneCharacter mainCharacter = GameDirector.GetMainCharacter();
		
		AudioClip additiveAudio = null;
		if (additiveAudioNames != null && additiveAudioNames.ContainsKey(pAnimType))
		{
			// Unlike the bulk load, a missing sound here is not logged.
			additiveAudio = Resources.Load(additiveAudioNames[pAnimType]) as AudioClip;
		}
		
		mainCharacter.AddAnimationClip(pAnimType, itemObj.animation.GetClip(animationNames[pAnimType]), additiveAudio);
		
		Object.Destroy(itemObj);
		
		return true;
	}
	
	public virtual bool UnloadCharacterAnimation(CharacterAnimation pAnimType)
	{
		if (animationNames == null)
		{
			return false;
		}
		if (animationNames.Count <= 0)
		{
			return false;
		}
		
		// Removes pAnimType even if it is not a key in animationNames; the only check is that the
		// map is non-empty.
		GameSceneCharacter mainCharacter = GameDirector.GetMainCharacter();
		mainCharacter.RemoveAnimationClip(pAnimType);
		
		return true;
	}
	
	/// <summary>
	/// Returns null when the map is null or empty or has no such key.
	/// </summary>
	public string GetAdditiveItemName(CharacterAnimation pAnimType)
	{
		if (additiveItemNames == null)
		{
			return null;
		}
		if (additiveItemNames.Count <= 0)
		{
			return null;
		}
		if (!additiveItemNames.ContainsKey(pAnimType))
		{
			return null;
		}
		
		return additiveItemNames[pAnimType];
	}
}
