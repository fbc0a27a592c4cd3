/*
 * Holds the main character's runtime state: its game state, category, animation clips by type,
 * idle choice, limb bones and face color. SetState records the scene for farm, sleep and bath
 * states and reruns UpdateIdleState, which picks an idle from the state and, in Normal or
 * FarmNormal, from energy and vigor, starting SwitchIdleState to play any transition clips.
 * UpdateCategory takes a new root bone from the director and starts UpdateLimbs, which waits for
 * that bone before caching the renderer, limb colliders and face material. A clip must be
 * registered with AddAnimationClip before PlayAnimation can play it by type.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Game/Scene/Character")]
public class GameSceneCharacter : MonoBehaviour
{
    public float walkSpeedIndoor = 1f;
    public float walkSpeedOutdoor = 1.1f;
    public float walkSpeed = 1f;

    /// <summary>
    /// Limb bone names must match BoxCollider object names exactly in UpdateLimbs; boneRootName is
    /// only handed out by GetRootBoneName.
    /// </summary>
    public string boneRootName = "Bip001";
    public string boneHeadName = "Bip001 Head";
    public string boneBodyName = "Bip001 Spine";
    public string boneHandLeftName = "Bip001 L Hand";
    public string boneHandRightName = "Bip001 R Hand";
    public string boneFootLeftName = "Bip001 L Foot";
    public string boneFootRightName = "Bip001 R Foot";
    /// <summary>
    /// A prefix: the face material is a shared material whose name starts with this.
    /// </summary>
    public string faceMaterialName = "tou";

    private CharacterState state;

    /// <summary>
    /// currCategoryType is the category in use; lastUnlockedCategoryType is the latest one that is
    /// not locked, and it is also saved to PlayerPrefs.
    /// </summary>
    private CharacterCategory currCategoryType;
    private CharacterCategory lastUnlockedCategoryType;

    /// <summary>
    /// Maps each animation type to the name of the clip registered on the Animation component, so a
    /// type can be pointed at a new clip.
    /// </summary>
    private System.Collections.Generic.Dictionary<CharacterAnimation, string> currAnimations = new System.Collections.Generic.Dictionary<CharacterAnimation, string>();
    /// <summary>
    /// Optional sound per animation type, played by PlayAnimation along with the clip.
    /// </summary>
    private System.Collections.Generic.Dictionary<CharacterAnimation, AudioClip> currAnimationAdditiveAudios = new System.Collections.Generic.Dictionary<CharacterAnimation, AudioClip>();

    private CharacterIdleState idleState;
    private AnimationState idleAnimState;
    /// <summary>
    /// True while a transition or special idle plays. While set, Normal and FarmNormal skip idle
    /// selection and the other states leave the playing clip alone.
    /// </summary>
    private bool isSpecialIdle;

    /// <summary>
    /// The scene the character was in when it entered a farm, sleep or bath state; Unknown
    /// otherwise.
    /// </summary>
    private SceneId holdedInSceneId = SceneId.Unknown;

    private SkinnedMeshRenderer skinnedMeshRenderer;
    /// <summary>
    /// Half the mesh's local width, set in UpdateLimbs and zero until then.
    /// </summary>
    private float radius;

    private Transform boneRoot;
    private Transform boneHead;
    private Transform boneBody;
    private Transform boneHandLeft;
    private Transform boneHandRight;
    private Transform boneFootLeft;
    private Transform boneFootRight;

    private CharacterFaceState faceState = CharacterFaceState.Normal;
    private Material faceMaterial;
    private Color faceColor = Color.white;

    void Awake()
    {
        useGUILayout = false;
    }

    private void Start()
    {
        tag = "Player";
        gameObject.layer = (int)GameObjectLayerId.Character;
    }

    public void SetTransformByRoadPoint(SceneRoadPointId pRoadPointId)
    {
        string tRoadPointTag = GameDirector.GetSceneRoadPointTag(SceneRoadPointId.OriginPoint);
        GameObject tRoadPoint = GameObject.FindWithTag(tRoadPointTag);
        if (tRoadPoint)
        {
            transform.position = tRoadPoint.transform.position;
            transform.rotation = tRoadPoint.transform.rotation;
            transform.localScale = tRoadPoint.transform.localScale;
        }
    }

    public void SetState(CharacterState pState)
    {
        // Repeating the current state does nothing, so listeners are not notified again and the
        // idle is not restarted.
        if (state == pState)
        {
            return;
        }

        // Listeners get the old and new state before the field changes.
        GameDirector.OnCharacterStateChanged(state, pState);
        state = pState;

        // Only these states tie the character to the current scene.
        switch (state)
        {
            case CharacterState.FarmWork:
            case CharacterState.FarmNormal:
            case CharacterState.FarmWalking:
            case CharacterState.Sleeping:
            case CharacterState.SleepingSmoothly:
            case CharacterState.Bathing:
                holdedInSceneId = GameDirector.GetCurrSceneId();
                break;
            default:
                holdedInSceneId = SceneId.Unknown;
                break;
        }

        // Forced so the idle is chosen again even when the idle kind would not change.
        UpdateIdleState(true);
    }

    public CharacterState GetState()
    {
        return state;
    }

    public bool AllowTouch()
    {
        bool allowTouch = true;
        // Touch is refused only while sleeping.
        switch (state)
        {
            case CharacterState.Sleeping:
            case CharacterState.SleepingSmoothly:
                allowTouch = false;
                break;
        }

        return allowTouch;
    }

    public CharacterIdleState GetIdleState()
    {
        return idleState;
    }

    public AnimationState GetIdleAnimationState()
    {
        return idleAnimState;
    }

    public bool IsSpecialIdlePlaying()
    {
        return isSpecialIdle;
    }

    public void SetSpecialIdleFlag(bool pIsSpecial)
    {
        isSpecialIdle = pIsSpecial;
    }

    public void SetCategory(CharacterCategory pCategoryType)
    {
        currCategoryType = pCategoryType;
    }

    public CharacterCategory GetCategory()
    {
        return currCategoryType;
    }

    public CharacterCategory GetLastUnlockedCategory()
    {
        return lastUnlockedCategoryType;
    }

    public void SetLastUnlockedCategory(CharacterCategory pCategoryType)
    {
        // Unknown is ignored, so the saved category is never cleared by it.
        if (CharacterCategory.Unknown == pCategoryType)
        {
            return;
        }
        lastUnlockedCategoryType = pCategoryType;
        // Saved by enum name.
        PlayerPrefs.SetString("character_category_current", lastUnlockedCategoryType.ToString());
    }

    public float GetRadius()
    {
        return radius;
    }

    public Bounds GetBounds()
    {
        // Zero-size bounds at the origin until UpdateLimbs has cached the renderer.
        if (!skinnedMeshRenderer)
        {
            return new Bounds(Vector3.zero, Vector3.zero);
        }
        else
        {
            // The center is the local bounds center shifted by the world position, with no
            // rotation or scale applied. The x and z of the size are halved and y is kept, so a
            // local size of (2, 3, 2) gives (1, 3, 1).
            Vector3 c = skinnedMeshRenderer.localBounds.center;
            Vector3 e = skinnedMeshRenderer.localBounds.size;
            c += transform.position;
            e.x /= 2f;
            e.z /= 2f;
            return new Bounds(c, e);
        }
    }

    public string GetRootBoneName()
    {
        return boneRootName;
    }

    public Transform GetRootBone()
    {
        return boneRoot;
    }

    public CharacterFaceState GetFaceState()
    {
        return faceState;
    }

    public SceneId GetHoldedInSceneId()
    {
        return holdedInSceneId;
    }

    public bool IsFaceToCamera()
    {
        CameraBase mainCameraBase = GameDirector.GetMainCamera();
        if (!mainCameraBase)
        {
            return false;
        }
        else
        {
            // Opposite forward vectors are 180 degrees apart, so more than 100 means the character
            // roughly faces the camera; side-on at 90 degrees does not count.
            return Vector3.Angle(transform.forward, mainCameraBase.camera.transform.forward) > 100f;
        }
    }

    public void UpdateCategory(CharacterCategory pCategoryType)
    {
        // The director gets the old and new category, so currCategoryType must still hold the old
        // one here; it is updated last.
        boneRoot = GameDirector.UpdateCharacterCategory(currCategoryType, pCategoryType);
        // Runs as a coroutine that waits for the new root bone before rebinding limbs and face.
        StartCoroutine(UpdateLimbs());

        // Only an unlocked category becomes the saved last-unlocked one.
        if (!GameDirector.GetCharacterCategoryLockFlag(pCategoryType))
        {
            SetLastUnlockedCategory(pCategoryType);
        }
        currCategoryType = pCategoryType;
    }

    public void Rotate(float pAngle)
    {
        transform.Rotate(Vector3.up, pAngle);
    }

    public void AddAnimationClip(CharacterAnimation pAnimType, AnimationClip pAnimClip, AudioClip pAdditiveAudioClip)
    {
        // A null clip registers nothing.
        if (!pAnimClip)
        {
            return;
        }
        // A null audio clip leaves any sound already set for this type in place.
        if (pAdditiveAudioClip)
        {
            currAnimationAdditiveAudios[pAnimType] = pAdditiveAudioClip;
        }
        // Registering a type again removes its old clip from the Animation component, then adds
        // the new one under the clip's own name.
        if (currAnimations.ContainsKey(pAnimType))
        {
            animation.RemoveClip(currAnimations[pAnimType]);
            animation.AddClip(pAnimClip, pAnimClip.name);
            currAnimations[pAnimType] = pAnimClip.name;
        }
        else
        {
            animation.AddClip(pAnimClip, pAnimClip.name);
            currAnimations.Add(pAnimType, pAnimClip.name);
        }
    }

    public void RemoveAnimationClip(CharacterAnimation pAnimType)
    {
        if (!currAnimations.ContainsKey(pAnimType))
        {
            return;
        }
        if (currAnimationAdditiveAudios.ContainsKey(pAnimType))
        {
            currAnimationAdditiveAudios.Remove(pAnimType);
        }
        animation.RemoveClip(currAnimations[pAnimType]);
        currAnimations.Remove(pAnimType);
    }

    public AnimationState PlayAnimation(string pAnimName, bool pFocusCamera)
    {
        if (pFocusCamera)
        {
            GameDirector.FocusMainCameraToTarget(boneRoot);
        }

        // Speed is reset to 1 so a clip frozen at speed 0 plays normally again; CrossFade blends
        // from whatever is playing.
        AnimationState curAnimState = animation[pAnimName];
        curAnimState.speed = 1;
        animation.CrossFade(curAnimState.name);

        return curAnimState;
    }

    public AnimationState PlayAnimation(CharacterAnimation pAnimType, bool pFocusCamera = false)
    {
        // Returns null when no clip is registered for the type.
        if (!currAnimations.ContainsKey(pAnimType))
        {
            return null;
        }

        AnimationState animState = PlayAnimation(currAnimations[pAnimType], pFocusCamera);
        if (currAnimationAdditiveAudios.ContainsKey(pAnimType)
            && currAnimationAdditiveAudios[pAnimType])
        {
            audio.clip = currAnimationAdditiveAudios[pAnimType];
            // The sound loops only when the clip itself repeats.
            audio.loop = animState.wrapMode == WrapMode.Loop
                || animState.wrapMode == WrapMode.PingPong;
            audio.Play();
        }
        return animState;
    }

    public void StopAnimation(AnimationState pAnimationState, bool pUnfocusCamera = false)
    {
        // A null state stops every animation, and the character's audio is always stopped.
        if (pAnimationState)
        {
            animation.Stop(pAnimationState.name);
        }
        else
        {
            animation.Stop();
        }
        audio.Stop();

        if (pUnfocusCamera)
        {
            GameDirector.UnfocusMainCamera();
        }
    }

    public AnimationState PlayIdleAnimation(CharacterAnimation pAnimType, bool pIsSpecialIdle)
    {
        // The state is kept so transitions can wait for its length and callers can read it.
        idleAnimState = PlayAnimation(pAnimType, false);

        isSpecialIdle = pIsSpecialIdle;

        return idleAnimState;
    }

    private IEnumerator SwitchIdleState(CharacterIdleState pNewIdleState)
    {
        // None means there is nothing to switch to.
        if (CharacterIdleState.None == pNewIdleState)
        {
            yield break;
        }

        CharacterAnimation[] idleAnims = null;

        // Picks the clips that lead from the current idleState to the new idle: every clip but the
        // last is a transition, and the last is the idle left playing. From IdleSleepy to
        // IdleNormal1, for example, it plays SleepyToNormal, then Normal0To1, then Normal1.
        switch (pNewIdleState)
        {
            case CharacterIdleState.IdleNormal:
                switch (idleState)
                {
                    case CharacterIdleState.IdleNormal1:
                        idleAnims = new CharacterAnimation[2]
                        {
                            CharacterAnimation.Idle_Normal1To0,
                            CharacterAnimation.Idle_Normal,
                        };
                        break;
                    case CharacterIdleState.IdleSleepy:
                        idleAnims = new CharacterAnimation[2]
                        {
                             CharacterAnimation.Idle_SleepyToNormal,
                             CharacterAnimation.Idle_Normal,
                        };
                        break;
                    case CharacterIdleState.IdleHungry:
                        idleAnims = new CharacterAnimation[2]
                        {
                             CharacterAnimation.Idle_HungryToNormal,
                             CharacterAnimation.Idle_Normal,
                        };
                        break;
                    default:
                        idleAnims = new CharacterAnimation[1]
                        {
                            CharacterAnimation.Idle_Normal,
                        };
                        break;
                }
                break;
            case CharacterIdleState.IdleNormal1:
                switch (idleState)
                {
                    case CharacterIdleState.IdleNormal:
                        idleAnims = new CharacterAnimation[2]
                        {
                            CharacterAnimation.Idle_Normal0To1,
                            CharacterAnimation.Idle_Normal1,
                        };
                        break;
                    case CharacterIdleState.IdleSleepy:
                        idleAnims = new CharacterAnimation[3]
                        {
                            CharacterAnimation.Idle_SleepyToNormal,
                            CharacterAnimation.Idle_Normal0To1,
                            CharacterAnimation.Idle_Normal1,
                        };
                        break;
                    case CharacterIdleState.IdleHungry:
                        idleAnims = new CharacterAnimation[3]
                        {
                            CharacterAnimation.Idle_HungryToNormal,
                            CharacterAnimation.Idle_Normal0To1,
                            CharacterAnimation.Idle_Normal1,
                        };
                        break;
                    default:
                        idleAnims = new CharacterAnimation[1]
                        {
                            CharacterAnimation.Idle_Normal1,
                        };
                        break;
                }
                break;
            case CharacterIdleState.IdleSleepy:
                switch (idleState)
                {
                    case CharacterIdleState.IdleNormal1:
                        idleAnims = new CharacterAnimation[3]
                        {
                            CharacterAnimation.Idle_Normal1To0,
                            CharacterAnimation.Idle_NormalToSleepy,
                            CharacterAnimation.Idle_Sleepy,
                        };
                        break;
                    case CharacterIdleState.IdleSleepy:
                        idleAnims = new CharacterAnimation[1]
                        {
                            CharacterAnimation.Idle_Sleepy,
                        };
                        break;
                    case CharacterIdleState.IdleHungry:
                        idleAnims = new CharacterAnimation[3]
                        {
                            CharacterAnimation.Idle_HungryToNormal,
                            CharacterAnimation.Idle_NormalToSleepy,
                            CharacterAnimation.Idle_Sleepy,
                        };
                        break;
                    default:
                        idleAnims = new CharacterAnimation[2]
                        {
                            CharacterAnimation.Idle_NormalToSleepy,
                            CharacterAnimation.Idle_Sleepy,
                        };
                        break;
                }
                break;
            case CharacterIdleState.IdleHungry:
                switch (idleState)
                {
                    case CharacterIdleState.IdleNormal1:
                        idleAnims = new CharacterAnimation[3]
                        {
                            CharacterAnimation.Idle_Normal1To0,
                            CharacterAnimation.Idle_NormalToHungry,
                            CharacterAnimation.Idle_Hungry,
                        };
                        break;
                    case CharacterIdleState.IdleSleepy:
                        idleAnims = new CharacterAnimation[1]
                        {
                            CharacterAnimation.Idle_Hungry,
                        };
                        break;
                    case CharacterIdleState.IdleHungry:
                        idleAnims = new CharacterAnimation[3]
                        {
                            CharacterAnimation.Idle_HungryToNormal,
                            CharacterAnimation.Idle_NormalToHungry,
                            CharacterAnimation.Idle_Hungry,
                        };
                        break;
                    default:
                        idleAnims = new CharacterAnimation[2]
                        {
                            CharacterAnimation.Idle_NormalToHungry,
                            CharacterAnimation.Idle_Hungry,
                        };
                        break;
                }
                break;
            default:
                idleAnims = new CharacterAnimation[1]
                {
                    CharacterAnimation.Idle_Normal,
                };
                break;
        }

        if (null == idleAnims)
        {
            yield break;
        }

        // A state change during the transitions abandons the switch; idleState is then left
        // unchanged and the new state's idle, skipped while the transition played, starts.
        CharacterState lastState = state;
        for (int i = 0; i < idleAnims.Length - 1; ++i)
        {
            if (state != lastState)
            {
                break;
            }

            // Marked special so that an UpdateIdleState call in Normal or FarmNormal during the
            // transition does not start a second switch.
            PlayIdleAnimation(idleAnims[i], true);
            // Waits for the clip's full length before the next one.
            yield return new WaitForSeconds(idleAnimState.length);
        }
        if (state != lastState)
        {
            isSpecialIdle = false;
            UpdateIdleState(true);
            yield break;
        }
        else
        {
            // idleState changes only after every transition has played.
            idleState = pNewIdleState;
            // Not special, so later UpdateIdleState calls may replace it.
            PlayIdleAnimation(idleAnims[idleAnims.Length - 1], false);
        }
    }

    public void UpdateIdleState(CharacterIdleState pExpectedIdleState)
    {
        // Setting idleState first makes the switch start from this state, which decides the
        // transition clips.
        idleState = pExpectedIdleState;
        // Clearing the flag lets the forced update replace whatever is playing.
        isSpecialIdle = false;
        UpdateIdleState(true);
    }

    public void UpdateIdleState(bool pForceUpdated)
    {
        // Normal and FarmNormal pick an idle from energy and vigor. Bath, wash, guess, RPS and
        // sleep states play a fixed idle. Any other state turns character idle off and clears the
        // idle state.
        switch (state)
        {
            case CharacterState.Normal:
            case CharacterState.FarmNormal:
                GameDirector.ActivateCharacterIdle(true);
                if (isSpecialIdle)
                {
                    // A special idle keeps playing untouched.
                    break;
                }

                StateValue tEnergyValue = GameDirector.GetStateValueObject(StateValueType.Energy);
                StateValue tVigorValue = GameDirector.GetStateValueObject(StateValueType.Vigor);

                CharacterIdleState expectedIdleState = CharacterIdleState.None;
                // When both are above Low the idle stays normal, keeping IdleNormal1 if already in
                // it. Otherwise the lower ratio decides: vigor 0.2 against energy 0.5 gives
                // IdleSleepy, and equal ratios give IdleHungry.
                if (tEnergyValue.GetLevel() > StateValueLevel.Low && tVigorValue.GetLevel() > StateValueLevel.Low)
                {
                    if (CharacterIdleState.IdleNormal1 == idleState)
                    {
                        expectedIdleState = CharacterIdleState.IdleNormal1;
                    }
                    else
                    {
                        expectedIdleState = CharacterIdleState.IdleNormal;
                    }
                }
                else if (tVigorValue.GetValueRatio() < tEnergyValue.GetValueRatio())
                {
                    expectedIdleState = CharacterIdleState.IdleSleepy;
                }
                else
                {
                    expectedIdleState = CharacterIdleState.IdleHungry;
                }

                // Without force, the switch starts only when the chosen idle differs from the
                // current one.
                if (pForceUpdated || expectedIdleState != idleState)
                {
                    StartCoroutine(SwitchIdleState(expectedIdleState));
                }
                break;
            case CharacterState.Bathing:
                GameDirector.ActivateCharacterIdle(true);
                if (!isSpecialIdle)
                {
                    idleState = CharacterIdleState.IdleBathing;
                    PlayIdleAnimation(CharacterAnimation.BathIdle, false);
                }
                break;
            case CharacterState.Washing:
                GameDirector.ActivateCharacterIdle(true);
                if (!isSpecialIdle)
                {
                    idleState = CharacterIdleState.IdleWashing;
                    PlayIdleAnimation(CharacterAnimation.WashIdle, false);
                }
                break;
            case CharacterState.Guessing:
                GameDirector.ActivateCharacterIdle(true);
                if (!isSpecialIdle)
                {
                    idleState = CharacterIdleState.IdleGuessing;
                    PlayIdleAnimation(CharacterAnimation.GuessIdle, false);
                }
                break;
            case CharacterState.RPSing:
                GameDirector.ActivateCharacterIdle(true);
                if (!isSpecialIdle)
                {
                    idleState = CharacterIdleState.IdleRPSing;
                    PlayIdleAnimation(CharacterAnimation.RPS_Idle, false);
                }
                break;
            case CharacterState.Sleeping:
            case CharacterState.SleepingSmoothly:
                GameDirector.ActivateCharacterIdle(true);
                if (!isSpecialIdle)
                {
                    idleState = CharacterIdleState.IdleSleeping;
                    PlayIdleAnimation(CharacterAnimation.SleepIdle, false);
                }
                break;
            default:
                GameDirector.ActivateCharacterIdle(false);
                idleState = CharacterIdleState.None;
                isSpecialIdle = false;
                break;
        }
    }

    public IEnumerator ChangeFaceState(CharacterFaceState pFaceState, float pFaceChangeDuration)
    {
        switch (pFaceState)
        {
            case CharacterFaceState.Red:
                // Red is a pale red tint; every other state fades back to white.
                faceColor = new Color(1f, 0.672f, 0.672f, 1f);
                break;
            default:
                faceColor = Color.white;
                break;
        }

        this.faceState = pFaceState;

        float time = 0f;
        // Each fixed step lerps from the current color toward the target by time/duration, so the
        // fade speeds up and lands on the target once time reaches the duration. With a duration
        // of 4 and 0.02 s steps, the first step moves 0.5% of the way.
        while (time <= pFaceChangeDuration)
        {
            yield return new WaitForFixedUpdate();
            time += Time.fixedDeltaTime;
            faceMaterial.color = Color.Lerp(faceMaterial.color, faceColor, time / pFaceChangeDuration);
        }
    }

    public CharacterLimbType CheckTouchLimb(Transform pTransform)
    {
        // Returns Unknown for any transform that is not one of the bones bound by UpdateLimbs.
        if (pTransform == boneHead)
        {
            return CharacterLimbType.Head;
        }
        if (pTransform == boneBody)
        {
            return CharacterLimbType.Body;
        }
        if (pTransform == boneHandLeft)
        {
            return CharacterLimbType.HandLeft;
        }
        if (pTransform == boneHandRight)
        {
            return CharacterLimbType.HandRight;
        }
        if (pTransform == boneFootLeft)
        {
            return CharacterLimbType.FootLeft;
        }
        if (pTransform == boneFootRight)
        {
            return CharacterLimbType.FootRight;
        }
        return CharacterLimbType.Unknown;
    }

    private IEnumerator UpdateLimbs()
    {
        // UpdateCategory sets boneRoot at once, but it may not be a live object yet, so limbs are
        // bound only once it is.
        while (!boneRoot)
        {
            yield return new WaitForEndOfFrame();
        }

        if (!skinnedMeshRenderer)
        {
            skinnedMeshRenderer = GetComponent<SkinnedMeshRenderer>();
        }
        // The radius is half the local bounds width along x.
        radius = skinnedMeshRenderer.localBounds.extents.x;

        // Every BoxCollider under the character goes on the character layer, and one whose object
        // name matches a bone name becomes that limb.
        BoxCollider[] limbColliders = GetComponentsInChildren<BoxCollider>();
        foreach (BoxCollider limbCollider in limbColliders)
        {
            limbCollider.gameObject.layer = (int)GameObjectLayerId.Character;

            if (limbCollider.name == boneHeadName)
            {
                boneHead = limbCollider.transform;
            }
            else if (limbCollider.name == boneBodyName)
            {
                boneBody = limbCollider.transform;
            }
            else if (limbCollider.name == boneHandLeftName)
            {
                boneHandLeft = limbCollider.transform;
            }
            else if (limbCollider.name == boneHandRightName)
            {
                boneHandRight = limbCollider.transform;
            }
            else if (limbCollider.name == boneFootLeftName)
            {
                boneFootLeft = limbCollider.transform;
            }
            else if (limbCollider.name == boneFootRightName)
            {
                boneFootRight = limbCollider.transform;
            }
        }

        Material[] childMaterials = skinnedMeshRenderer.sharedMaterials;
        foreach (Material childMaterial in childMaterials)
        {
            // When several materials match, the last one wins.
            if (childMaterial.name.StartsWith(faceMaterialName))
            {
                faceMaterial = childMaterial;
            }
        }
    }
}
