/*
 * Pairs a language with text sizing factors, each defaulting to 1.
 */
using UnityEngine;

public class LanguageProfile
{
	public Language language;
	public float charWidthFactor = 1f;
	public float asciiCharWidthFactor = 1f;
	public float lineSpacingFactor = 1f;
}
