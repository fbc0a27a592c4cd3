/*
 * Base behaviour for touchable scene items: each links itself to its SceneItemProfile and keeps an
 * open/closed flag across sessions. Awake registers the item in its profile and sets its tag and
 * collider from it. Start runs the overridable Init, then restores saved state, and pause or
 * destroy write state back to the profile's itemData. Open and Close run the subclass's process
 * coroutine, flip the flag and notify the director, and return at once when the item is already in
 * the target state.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(BoxCollider))]
[AddComponentMenu("Game/Scene/Item")]
public class GameSceneItem : MonoBehaviour
{
	public SceneItemId itemId;
	
	protected SceneItemProfile itemInfo;
	
	protected bool isOpened = false;
	
	public char[] itemInfoDataSeparatorChars = {'|'};
	
	protected Vector3 hitPoint = Vector3.zero;
	
	private void Awake()
	{
		useGUILayout = false;
		
		if (itemId != SceneItemId.Unknown)
		{
			itemInfo = GameDirector.GetSceneItemInfo(itemId);
		}
		
		if (itemInfo != null)
		{
			itemInfo.itemEntry = this;
			
			gameObject.tag = itemInfo.itemTag;
			
			BoxCollider collider = GetComponent<BoxCollider>();
			if (collider)
			{
				collider.enabled = itemInfo.itemCanTouch;
			}
		}
	}
	
	private void Start()
	{
		Init();
		
		if (itemInfo != null && !string.IsNullOrEmpty(itemInfo.itemData))
		{
			LoadInfo();
		}
	}
	
	private void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus && itemInfo != null)
		{
			SaveInfo();
		}
	}
	
	private void OnDestroy()
	{
		if (itemInfo != null)
		{
			SaveInfo();
			
			// The back-reference is cleared so the profile no longer points at a destroyed object.
			itemInfo.itemEntry = null;
		}
	}
	
	public virtual void TouchBegin(Vector3 pPoint)
	{
		hitPoint = pPoint;
		
		GameDirector.SetExpectedSceneItemId(itemId);
	}
	
	public virtual Vector3 GetHitPoint()
	{
		return hitPoint;
	}
	
	public virtual bool IsOpened()
	{
		return isOpened;
	}
	
	public virtual bool IsClosed()
	{
		return !isOpened;
	}
	
	public IEnumerator Open()
	{
		if (isOpened)
		{
			yield break;
		}
		
		yield return StartCoroutine(OpenProcess());
		
		isOpened = true;
		
		GameDirector.OnSceneItemOpened(this);
	}
	
	public IEnumerator Close()
	{
		if (!isOpened)
		{
			yield break;
		}
		
		yield return StartCoroutine(CloseProcess());
		
		isOpened = false;
		
		GameDirector.OnSceneItemClosed(this);
	}
	
	public virtual void Stop()
	{

	}
	
	public virtual void Pause()
	{
		
	}
	
	public virtual void Resume()
	{
		
	}
	
	protected virtual void Init()
	{
		gameObject.layer = (int)GameObjectLayerId.SceneItem;
		
		// When a tag is set and a profile exists, the item is hidden if it is locked, or if its
		// linked character category equals the main character's current one.
		if (!string.IsNullOrEmpty(gameObject.tag) &&
			itemInfo != null)
		{
			if (itemInfo.itemLocked)
			{
				gameObject.SetActive(false);
			}
			else
			{
				if (itemInfo.linkedCharacterCategoryType ==
					GameDirector.GetMainCharacter().GetCategory())
				{
					gameObject.SetActive(false);
				}
			}
		}
		
		if (animation)
		{
			animation.playAutomatically = false;
		}
	}
	
	protected virtual IEnumerator OpenProcess()
	{
		yield return null;
	}
	
	protected virtual IEnumerator CloseProcess()
	{
		yield return null;
	}
	
	protected virtual void SaveInfo()
	{
		// Saved form is the bool's string, "True" or "False".
		itemInfo.itemData = isOpened.ToString();
	}
	
	/// <summary>
	/// Splits on '|' and reads the first field as the open flag; all fields are returned so
	/// overrides can read extra data after it.
	/// </summary>
	protected virtual string[] LoadInfo()
	{
		string[] itemInfoArray = itemInfo.itemData.Split(itemInfoDataSeparatorChars);
		isOpened = itemInfoArray[0] == true.ToString();
		return itemInfoArray;
	}
}
