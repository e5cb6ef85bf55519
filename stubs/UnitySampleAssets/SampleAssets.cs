// Stand-in for Unity's sample assets (outside code, not on these machines): the follow camera keeps
// the target it follows; the car's user control is only the script that is switched on and off, as
// the driving itself is the physics engine's.
using UnityEngine;

namespace UnitySampleAssets.Cameras
{
	public class AutoCam : MonoBehaviour
	{
		public Transform Target { get; private set; }

		public void SetTarget(Transform newTransform)
		{
			Target = newTransform;
		}
	}
}

namespace UnitySampleAssets.Vehicles.Car
{
	public class CarUserControl : MonoBehaviour
	{
	}
}
