/*
 * Destroys its GameObject once its ParticleSystem stops playing, checking each frame; Start sets
 * this up for play-on-awake systems and PlayAndDestroy starts playback first.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// プレーヤーで再生できるパーティクルエフェクト。
/// </summary>
[AddComponentMenu("Game/Util/Particle Effect Player")]
[RequireComponent(typeof(ParticleSystem))]
public class ParticleEffectPlayer : MonoBehaviour
{
	void Awake()
	{
		useGUILayout = false;
	}

	void Start()
	{
		if (particleSystem && particleSystem.playOnAwake)
		{
			StartCoroutine(DestroyOnEnd());
		}
	}

	/// <summary>
	/// 再生して破棄。
	/// </summary>
	/// <returns>コルーチン。</returns>
	public IEnumerator PlayAndDestroy()
	{
		if (!particleSystem) yield break;
		particleSystem.Play();
		yield return StartCoroutine(DestroyOnEnd());
	}

	IEnumerator DestroyOnEnd()
	{
		// A looping system keeps playing, so its object is not destroyed.
		while (particleSystem.isPlaying)
		{
			yield return new WaitForEndOfFrame();
		}
		Destroy(gameObject);
	}
}
