// Stand-in for the Unity engine: textures, materials, renderers and animations hold their values; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A blank placeholder that has only its name.
	/// </summary>
	public class Texture2D : Object
	{
	}

	public class Material : Object
	{
		private readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();
		private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetTexture(string name, Texture2D value) { textures[name] = value; }
		public Texture2D GetTexture(string name) { return textures.GetValueOrDefault(name); }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { return floats.GetValueOrDefault(name); }
	}

	public class MeshRenderer : Component
	{
		public Material material { get; } = new Material();
	}

	public class AnimationState
	{
		public float length;
		public float time;
	}

	/// <summary>
	/// The scene adds the states by clip name.
	/// </summary>
	public class Animation : Component
	{
		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState this[string name] { get { return states.GetValueOrDefault(name); } set { states[name] = value; } }
	}
}
