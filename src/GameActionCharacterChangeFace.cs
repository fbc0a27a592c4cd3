/*
 * Fades the main character's face to a given state over a set duration and waits for that fade
 * coroutine to end before reporting Finished; the character is fetched once in Init.
 */
using UnityEngine;
using System.Collections;
[AddComponentMenu("Game/Action/Character Change Face")]
public class GameActionCharacterChangeFace : GameAction
{
    public CharacterFaceState faceState;
    private GameSceneCharacter character;
    public float faceChangeDuration = 4f;
	
    protected override void Init()
	{
        base.Init();
        character = GameDirector.GetMainCharacter();
	}
	
	protected override IEnumerator ActionProcess(int paramName = -1)
	{
        GameDirector.ShowHints(character.name + ": change face state -> " + faceState);
		yield return StartCoroutine(character.ChangeFaceState(faceState, faceChangeDuration));
		Finished(paramName) ;
	}
}
