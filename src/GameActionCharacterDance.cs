/*
 * Plays the main character's dance animation for the clip's length, with an optional prop and a
 * phonograph that jumps and then opens. A fixed-step loop advances time only while not suspended
 * and reacts to interrupt, suspend and resume requests, clearing each request once handled. On
 * exit the animation, camera focus, prop and phonograph are wound down, the character goes back to
 * Normal, and Finished is reported.
 */
using UnityEngine;
using System.Collections;
using System;

[AddComponentMenu("Game/Action/Character Dance")]
public class GameActionCharacterDance : GameAction
{
    private GameSceneCharacter character;

    private GameSceneItemCDPhonograph CDPhonograph;
    public SceneItemId CDPhonographId = SceneItemId.CD;

    protected override void Init()
    {
        base.Init();
        character = GameDirector.GetMainCharacter();
        // The phonograph is optional: without a profile for this id CDPhonograph stays null, and
        // every phonograph step below is skipped.
        SceneItemProfile tItemProfile = GameDirector.GetSceneItemInfo(CDPhonographId);
        if (tItemProfile != null)
        {
            CDPhonograph = (GameSceneItemCDPhonograph)tItemProfile.itemEntry;
        }
    }

    protected override IEnumerator ActionProcess(int paramName = -1)
    {
        GameDirector.ShowHints(character.name + ": dance.");
        string itemName = GameDirector.GetCharacterCategoryAnimationAdditiveItemName(character.GetCategory(), CharacterAnimation.Dance);
        GameObject item = null;
        // A null name means this category has no prop for the dance.
        if (itemName != null)
        {
            item = Instantiate(Resources.Load(itemName), character.transform.position, character.transform.rotation) as GameObject;
        }
        AnimationState characterAnimState = character.PlayAnimation(CharacterAnimation.Dance, true);
        if (item)
        {
            item.animation.Play();
        }

        bool cdOpened = false;
        if (CDPhonograph && CDPhonograph.gameObject.activeInHierarchy)
        {
            StartCoroutine(CDPhonograph.Jump());
        }
        float time = 0f;
        while (false == interrupted && time < characterAnimState.length)
        {
            yield return new WaitForFixedUpdate();
            // Opens once, only after the jump started above has finished.
            if (CDPhonograph && CDPhonograph.gameObject.activeInHierarchy && !cdOpened && !CDPhonograph.IsJumping())
            {
                StartCoroutine(CDPhonograph.Open());
                cdOpened = true;
            }
            switch (actionEvent)
            {
                case ActionExecutionEvent.Non:
                    {
                        // Suspended frames do not count, so the dance still plays its full length
                        // after a resume.
                        if (!suspended) time += Time.fixedDeltaTime;
                    }
                    break;
                case ActionExecutionEvent.Interrupt:
                    {
                        interrupted = true;
                        actionEvent = ActionExecutionEvent.Non;
                    }
                    break;
                case ActionExecutionEvent.Suspend:
                    {
                        // Speed 0 freezes the clip where it is; Resume sets it back to 1.
                        characterAnimState.speed = 0;
                        suspended = true;
                        actionEvent = ActionExecutionEvent.Non;
                    }
                    break;
                case ActionExecutionEvent.Resume:
                    {
                        characterAnimState.speed = 1;
                        suspended = false;
                        actionEvent = ActionExecutionEvent.Non;
                    }
                    break;
            }
        }

        character.StopAnimation(characterAnimState, true);
        if (item)
        {
            item.animation.Stop();
            Destroy(item);
        }
        if (CDPhonograph && CDPhonograph.gameObject.activeInHierarchy)
        {
            // A jump still in progress is stopped; otherwise the phonograph, opened during the
            // dance, is closed.
            if (CDPhonograph.IsJumping())
            {
                StartCoroutine(CDPhonograph.StopJump());
            }
            else
            {
                StartCoroutine(CDPhonograph.Close());
            }
        }

        // Going back to Normal reruns the character's idle selection through SetState, unless the
        // character is already Normal.
        character.SetState(CharacterState.Normal);

        Finished(paramName);
    }
}
