/*
 * Language and store-platform codes, plus an interface for objects that expose a readable and
 * writable UI string identifier.
 */
using UnityEngine;

namespace RenreRia.GlobalCommon
{
	public enum TallenorLanguage
	{
		English = 0,
		ChineseSimplified = 1,
		Japanese = 2,
		Korean = 3,
		ChineseTraditional = 4
	}

	public enum TallenorPlatform
	{
		Unknown = 0,
		iOS = 1,
		Amazon = 2,
		GooglePlay = 3,
		WP8 = 4
	}
	
	public interface ITallenorUIStringIdentifier
	{
		string StringIdentifier { get; set; }
	}
}
