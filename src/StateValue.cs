using UnityEngine;

/// <summary>
/// One gauge from GameDirector.STATE_VALUE_MIN to STATE_VALUE_MAX. It changes by its rate every
/// second of play and takes up indirect effects bit by bit; the level is the value in thirds
/// between Empty and Full.
/// </summary>
public class StateValue
{
	// indirect effects are released at this many points a second
	private const float EFFECT_RELEASE_SPEED = 10f;
	
	private float value;
	
	private float changeRate;
	
	private float pendingValue = 0f;
	
	private StateValueLevel level;
	
	internal StateValue(float pValue, float pChangeRate)
	{
		changeRate = pChangeRate;
		UpdateValue(pValue, false);
	}
	
	public StateValueLevel GetLevel()
	{
		return level;
	}
	
	public float GetValue()
	{
		return value;
	}
	
	public float GetValueRatio()
	{
		return (value - GameDirector.STATE_VALUE_MIN) / (GameDirector.STATE_VALUE_MAX - GameDirector.STATE_VALUE_MIN);
	}
	
	/// <summary>
	/// pNotify: tell the director when the level changes.
	/// </summary>
	public void UpdateValue(float pValue, bool pNotify)
	{
		value = Mathf.Clamp(pValue, GameDirector.STATE_VALUE_MIN, GameDirector.STATE_VALUE_MAX);
		
		StateValueLevel tmpLevel = StateValueLevel.High;
		if (value <= GameDirector.STATE_VALUE_MIN)
		{
			tmpLevel = StateValueLevel.Empty;
		}
		else if (value >= GameDirector.STATE_VALUE_MAX)
		{
			tmpLevel = StateValueLevel.Full;
		}
		else if (GetValueRatio() < 1f / 3f)
		{
			tmpLevel = StateValueLevel.Low;
		}
		else if (GetValueRatio() < 2f / 3f)
		{
			tmpLevel = StateValueLevel.Middle;
		}
		
		if (tmpLevel == level)
		{
			return;
		}
		
		level = tmpLevel;
		if (pNotify)
		{
			GameDirector.OnStateValueLevelChanged(this);
		}
	}
	
	/// <summary>
	/// Used when a scene starts, so it does not notify: the scene refreshes the idle itself.
	/// </summary>
	public void UpdateValueToFull()
	{
		pendingValue = 0f;
		UpdateValue(GameDirector.STATE_VALUE_MAX, false);
	}
	
	public void UpdateValueByTime(float pDeltaTime)
	{
		float tmpDelta = changeRate * pDeltaTime;
		if (pendingValue != 0f)
		{
			float tmpStep = Mathf.Clamp(pendingValue, -EFFECT_RELEASE_SPEED * pDeltaTime, EFFECT_RELEASE_SPEED * pDeltaTime);
			pendingValue -= tmpStep;
			tmpDelta += tmpStep;
		}
		
		if (tmpDelta != 0f)
		{
			UpdateValue(value + tmpDelta, true);
		}
	}
	
	internal void SetChangeRate(float pChangeRate)
	{
		changeRate = pChangeRate;
	}
	
	/// <summary>
	/// A direct effect changes the value at once, a gain stopping at the effect's limit; an
	/// indirect one is released over time.
	/// </summary>
	internal void AddEffect(StateEffectProfile pEffect)
	{
		if (!pEffect.isDirectEffect)
		{
			pendingValue += pEffect.effectValue;
			return;
		}
		
		float tmpValue = value + pEffect.effectValue;
		if (pEffect.effectValue > 0f && tmpValue > pEffect.directEffectLimitValue)
		{
			tmpValue = (value > pEffect.directEffectLimitValue) ? value : pEffect.directEffectLimitValue;
		}
		UpdateValue(tmpValue, true);
	}
}
