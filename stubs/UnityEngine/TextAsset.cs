// Stand-in for UnityEngine.TextAsset: a text or bytes file loaded by Resources.
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] data;

		internal TextAsset(byte[] pData) { data = pData; }

		public string text { get { return Encoding.UTF8.GetString(data).TrimStart('\uFEFF'); } }
	}
}
