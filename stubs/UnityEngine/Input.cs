// Stand-in for Unity's input and raycasts (not the engine): the host puts the pointer on an object
// or a GUI point, or presses a key, for one frame. No physics is simulated.
namespace UnityEngine
{
	public enum KeyCode { Escape }

	public static class Input
	{
		internal static bool mouseDown;
		internal static GameObject pointerTarget;
		internal static Vector2? guiPoint;
		internal static KeyCode? keyDown;

		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKeyDown(KeyCode key) { return keyDown == key; }

		internal static void Clear()
		{
			mouseDown = false;
			pointerTarget = null;
			guiPoint = null;
			keyDown = null;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public class Collider : Component { }

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public class Camera : Behaviour
	{
		public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = position }; }
	}

	public static class Physics
	{
		// The ray hits the object the pointer was put on, if that object is active.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			GameObject target = Input.pointerTarget;
			if (target == null || !target.activeInHierarchy)
				return false;
			hitInfo.collider = new Collider { gameObject = target };
			return true;
		}
	}
}
