/*
 * Drives a CD phonograph scene item: a jump clip, plus an open state that shows note objects and
 * plays the play clip. Init gathers the tagged note children and hides them, open and close toggle
 * them, and LoadInfo restores the open look after the base restores saved state.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
[AddComponentMenu("Game/Scene/CD Phonograph")]
public class GameSceneItemCDPhonograph : GameSceneItem
{
    private List<GameObject> notes;

    public bool IsJumping()
    {
        return animation.IsPlaying("jump");
    }

    public IEnumerator Jump()
    {
        animation.Play("jump");
        // The coroutine ends after one jump length, which is what callers yielding on it wait for.
        yield return new WaitForSeconds(animation["jump"].length);
    }

    public IEnumerator StopJump()
    {
        animation.Rewind("jump");
        yield return new WaitForEndOfFrame();
        animation.Stop("jump");
    }

    protected override void Init()
    {
        base.Init();
        notes = new List<GameObject>();
        string noteTag = GameDirector.GetSceneAdditiveObjectTag(SceneAdditiveObjectId.CD_Note);
        foreach (Transform noteTrans in transform)
        {
            // Only direct children with the note tag are collected.
            if (noteTrans.gameObject.CompareTag(noteTag))
            {
                noteTrans.gameObject.SetActive(false);
                notes.Add(noteTrans.gameObject);
            }
        }
    }

    protected override IEnumerator OpenProcess()
    {
        foreach (GameObject note in notes)
        {
            note.SetActive(true);
        }
        animation.Play("play");
        yield return null;
    }

    protected override IEnumerator CloseProcess()
    {
        foreach (GameObject note in notes)
        {
            note.SetActive(false);
        }
        animation.Stop();
        yield return null;
    }

    protected override string[] LoadInfo()
    {
        string[] tmpEntryStates = base.LoadInfo();
        // isOpened comes from the base state just loaded, and the notes and animation are restored
        // to match it.
        if (isOpened)
        {
            foreach (GameObject note in notes)
            {
                note.SetActive(true);
            }
            animation.Play();
        }
        return tmpEntryStates;
    }
}
