// Stand-in for Unity's UI components (UnityEngine.UI, part of the engine, not rebuilt here).
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Scrollbar : Behaviour
	{
		public float value;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		// Unity's onClick: what the scene wires the button to run.
		public Action onClick;
	}
}
