// Stand-in for UnityEngine.LayerMask: the built-in layer names and the game's "Character" layer (9).
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly Dictionary<string, int> layers = new Dictionary<string, int>
		{
			{ "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 }, { "Character", 9 }
		};

		public static int NameToLayer(string layerName)
		{
			int tmp;
			return layers.TryGetValue(layerName, out tmp) ? tmp : -1;
		}
	}
}
