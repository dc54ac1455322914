// Stand-in for the Unity engine: rendering, particles and sound, with no device behind them.
namespace UnityEngine
{
	public class Material : Object
	{
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1f, 1f);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		// Each clone draws with its own material, so animating one sprite leaves the others be.
		internal override Component Clone()
		{
			Renderer copy = (Renderer)base.Clone();
			copy.material = new Material { mainTextureOffset = material.mainTextureOffset, mainTextureScale = material.mainTextureScale };
			return copy;
		}
	}

	public class ParticleSystem : Component
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip)
		{
			System.Console.WriteLine("sound: " + clip.name);
		}
	}
}
