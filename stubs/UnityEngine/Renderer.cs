// Stand-in for UnityEngine.Renderer, SkinnedMeshRenderer and Material: keep materials and bounds, draw nothing.
namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;

		internal Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
		}
	}

	public class Renderer : Component
	{
		public Material[] sharedMaterials = new Material[0];
		bool instanced;

		// Reading gives this renderer its own copies of its shared materials, once.
		public Material[] materials
		{
			get
			{
				if (!instanced)
				{
					instanced = true;
					for (int i = 0; i < sharedMaterials.Length; i++)
					{
						if (sharedMaterials[i] != null)
						{
							Material tmp = new Material(sharedMaterials[i]);
							tmp.name = sharedMaterials[i].name + " (Instance)";
							sharedMaterials[i] = tmp;
						}
					}
				}
				return sharedMaterials;
			}
		}

		public Material material { get { return materials.Length > 0 ? materials[0] : null; } }

		internal override void AfterClone()
		{
			instanced = false;
		}
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Bounds localBounds;
	}
}
