// Plain stand-in of the Unity engine (not the engine): renderer, material, camera, rigidbody and
// collider, with only the members the game's scripts and the start call. Nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = new Color (1, 1, 1, 1);
		public Texture mainTexture;

		public void SetColor (string propertyName, Color value)
		{
			if (propertyName == "_Color")
				color = value;
		}
	}

	public class Shader : Object
	{
		public static Shader Find (string name)
		{
			return new Shader { name = name };
		}
	}

	public class Texture : Object
	{
	}

	// Holds the bytes that came, undecoded.
	public class Texture2D : Texture
	{
		public byte[] bytes;
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
	}

	public enum ForceMode
	{
		VelocityChange
	}

	// Falls under gravity in each frame's physics step; nothing collides.
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public void AddForceAtPosition (Vector3 force, Vector3 position, ForceMode mode)
		{
			velocity += force;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class Collision
	{
		public Collider collider;
	}
}
