/*
 * Switches the main character to a target category, optionally plays a spin-and-spiral preview,
 * then reports completion. A target of Unknown falls back to the category the director expects,
 * while a concrete target is also stored as the expected one. The character is fetched once in
 * Init.
 */
using UnityEngine;
using System.Collections;
[AddComponentMenu("Game/Action/Character Change Category")]
[RequireComponent(typeof(AudioSource))]
public class GameActionCharacterChangeCategory : GameAction
{
    public CharacterCategory category ;
	public AudioClip previewSound ;
    public bool preivewCategory = true;
	
	protected GameSceneCharacter character ;
	
	protected override void Init()
	{
        base.Init();
        character = GameDirector.GetMainCharacter();
	}
	
	protected override IEnumerator ActionProcess(int paramName = -1)
	{
        CharacterCategory currCategoryType = category;
        if (currCategoryType == CharacterCategory.Unknown)
        {
            currCategoryType = GameDirector.GetExpectedCharacterCategory();
        }
        else
        {
            GameDirector.SetExpectedCharacterCategory(currCategoryType);
        }

        // Nothing to do when no category is known or the character already has it, but Finished is
        // still reported so the caller is not left waiting.
        if (	CharacterCategory.Unknown == currCategoryType
			||	currCategoryType == character.GetCategory())
		{
			Finished(paramName) ;
			yield break ;
		}
        GameDirector.ShowHints(character.name + ": change category -> " + currCategoryType.ToString()) ;

        character.UpdateCategory(currCategoryType);

		// UpdateCategory hands the character a new root bone, and polling until it is a live
		// object keeps the preview from spinning a model that is not in place yet.
		while(false == character.GetRootBone())
		{
			yield return new WaitForEndOfFrame();
		}

        if (preivewCategory)
        {
            GameObject[] effectItems = new GameObject[3];
            for (int i = 0; i < effectItems.Length; i++)
            {
                effectItems[i] = Instantiate(Resources.Load("item_effect_spiral"), character.transform.position, character.transform.rotation) as GameObject;
                // Three spirals at 0, 120 and 240 degrees spread evenly around the character.
                effectItems[i].transform.Rotate(Vector3.up, i * 120);
            }

            audio.PlayOneShot(previewSound);

            float totalAngle = 0f;
            float currAngle = 0f;
            while (totalAngle < 360f)
            {
                // Turns at 400 degrees per second, and the last step is trimmed so the turn totals
                // exactly 360. With a 0.07 s fixed step each step is 28 degrees: twelve steps
                // reach 336, and the thirteenth reaches 364 and is cut to 24.
                currAngle = 400f * Time.fixedDeltaTime;
                totalAngle += currAngle;
                if (totalAngle > 360f)
                {
                    currAngle -= totalAngle - 360f;
                }
                character.Rotate(currAngle);
                yield return new WaitForFixedUpdate();
            }
            yield return new WaitForSeconds(1f);
            for (int i = 0; i < effectItems.Length; i++)
            {
                Destroy(effectItems[i]);
                effectItems[i] = null;
            }
            yield return new WaitForEndOfFrame();
            yield return new WaitForSeconds(0.5f);
        }
		
		Finished(paramName) ;
	}
}
