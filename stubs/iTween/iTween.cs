// Stand-in for the iTween tweening plugin: MoveTo moves the object linearly over "time" seconds of simulated time.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// MoveTo adds a component that Update steps each frame, removed on arrival.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInBack,
		easeOutElastic
	}

	private Vector3 startPosition;
	private Vector3 targetPosition;
	private bool isLocal;
	private float duration;
	private float elapsed;

	public static Hashtable Hash(params object[] pArgs)
	{
		Hashtable tmpTable = new Hashtable();
		// An odd last argument is dropped; iTween logs an error, returns null.
		for (int i = 0; i + 1 < pArgs.Length; i += 2)
		{
			tmpTable[pArgs[i]] = pArgs[i + 1];
		}
		return tmpTable;
	}

	public static void MoveTo(GameObject pTarget, Hashtable pArgs)
	{
		// A new move replaces the one running on the same object, as iTween does.
		foreach (iTween curr in pTarget.transform.GetComponentsInChildren<iTween>())
		{
			if (curr.gameObject == pTarget)
			{
				curr.enabled = false;
				Destroy(curr);
			}
		}
		iTween tmpTween = pTarget.AddComponent<iTween>();
		tmpTween.isLocal = pArgs.ContainsKey("islocal") && (bool)pArgs["islocal"];
		tmpTween.targetPosition = (Vector3)pArgs["position"];
		tmpTween.duration = pArgs.ContainsKey("time") ? Convert.ToSingle(pArgs["time"]) : 1.0f;
		tmpTween.startPosition = tmpTween.isLocal ? pTarget.transform.localPosition : pTarget.transform.position;
	}

	private void Update()
	{
		elapsed += Time.deltaTime;
		float tmpRatio = duration > 0.0f ? Math.Min(elapsed / duration, 1.0f) : 1.0f;
		Vector3 tmpPosition = startPosition + (targetPosition - startPosition) * tmpRatio;
		if (isLocal)
		{
			transform.localPosition = tmpPosition;
		}
		else
		{
			transform.position = tmpPosition;
		}
		if (tmpRatio >= 1.0f)
		{
			enabled = false;
			Destroy(this);
		}
	}
}
