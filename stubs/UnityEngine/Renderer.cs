// Stand-in for the Unity engine (not the engine itself): the renderer. GL, materials, shaders,
// meshes, textures, sprites and particles draw nothing; the camera keeps what it is given.

namespace UnityEngine
{
	public static class GL
	{
		public const int TRIANGLES = 4;
		public const int TRIANGLE_STRIP = 5;

		public static void Begin(int mode) { }
		public static void End() { }
		public static void Vertex3(float x, float y, float z) { }
		public static void TexCoord2(float x, float y) { }
		public static void Color(Color c) { }
		public static void MultMatrix(Matrix4x4 m) { }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object { }

	public class Sprite : Object { }

	public class Mesh : Object { }

	public class ParticleSystem : Component { }

	public class Material : Object
	{
		public Material(Shader shader) { }

		public void SetInt(string name, int value) { }
		public void SetTexture(string name, Texture value) { }
		public bool SetPass(int pass) { return true; }
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public Matrix4x4 projectionMatrix;

		/// <summary>The camera of the first active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (g.GetComponent<Camera>() != null) return g.GetComponent<Camera>();
				return null;
			}
		}
	}
}

namespace UnityEngine.Rendering
{
	public enum BlendMode { SrcAlpha = 5, OneMinusSrcAlpha = 10 }

	public enum CullMode { Off = 0 }
}
