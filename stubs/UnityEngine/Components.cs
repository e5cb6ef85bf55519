// Stand-in for the Unity engine's built-in components (UnityEngine, a host that is not rebuilt
// here): physics, rendering, audio and animation reduced to the state that the game's scripts use.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
	}

	public class CharacterController : Collider
	{
		// The ground is flat at height 0.
		public bool isGrounded { get { return transform.position.y <= 0; } }

		public void Move(Vector3 motion)
		{
			Vector3 position = transform.position + motion;
			if (position.y < 0)
				position.y = 0;
			transform.position = position;
		}
	}

	public class Rigidbody : Component
	{
		public float drag;
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class AudioClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	// Plays a state by name; as the game's clips do, a state shows the objects that the scene gives
	// for it and hides those given for the other states.
	public class Animator : Behaviour
	{
		readonly Dictionary<string, GameObject[]> shownByState = new Dictionary<string, GameObject[]>();

		internal void Shows(string state, params GameObject[] shown)
		{
			shownByState[state] = shown;
		}

		public void Play(string stateName)
		{
			Engine.Print(name + " plays " + stateName);
			if (!shownByState.ContainsKey(stateName))
				return;
			foreach (KeyValuePair<string, GameObject[]> state in shownByState)
				foreach (GameObject o in state.Value)
					o.SetActive(state.Key == stateName);
		}
	}
}
