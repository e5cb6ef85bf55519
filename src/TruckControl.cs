/*
 * Tilts the trailer and the door each physics step according to StateTrailer and StateDoor. A
 * value of 1 raises a part toward its max angle, -1 lowers it toward its min, and any other value
 * holds it still. Both parts share one AudioSource, which plays whenever either part moves and the
 * sound is not already playing.
 */
using UnityEngine;

public class TruckControl : MonoBehaviour {
	public Transform trailer;
	public Transform door;
	public float minTrailer,maxTrailer,minDoor,maxDoor;
	public int StateTrailer;
	public int StateDoor;
	public AudioClip trailerClip;
	AudioSource audTrailer;
	float angle;

	void Start () {
		// The AudioSource is created at runtime, so the object does not need one in the scene.
		audTrailer = gameObject.AddComponent<AudioSource>();
		audTrailer.audio.clip = trailerClip;
		audTrailer.loop = false;
		audTrailer.Stop();
	}
	
	void FixedUpdate () {
		switch (StateTrailer)
		{
			case 1:
				angle = trailer.localEulerAngles.x;
				// Euler x comes in the range 0 to 360. Values above 180 become negative so the
				// limits can be signed. Example: 350 reads as -10.
				angle = angle > 180 ? angle - 360 : angle;
				if (angle < maxTrailer)
				{
					// The trailer moves 0.3 degrees per physics step, and the door moves 1 degree.
					trailer.localEulerAngles += new Vector3(0.3F, 0, 0);
					if(!audTrailer.isPlaying){
						audTrailer.Play();
					}
				}
				break;
			case -1:
				angle = trailer.localEulerAngles.x;
				angle = angle > 180 ? angle - 360 : angle;
				if (angle > minTrailer)
				{
					trailer.localEulerAngles -= new Vector3(0.3F, 0, 0);
					if(!audTrailer.isPlaying){
						audTrailer.Play();
					}
				}
				break;
		}
		
		switch (StateDoor)
		{
			case 1:
			angle = door.localEulerAngles.x;
			angle = angle > 180 ? angle - 360 : angle;
			if (angle < maxDoor)
			{
					door.localEulerAngles += new Vector3(1.0F, 0, 0);
					if(!audTrailer.isPlaying){
						audTrailer.Play();
				}
			}
			break;
		case -1:
			angle = door.localEulerAngles.x;
			angle = angle > 180 ? angle - 360 : angle;
			if (angle > minDoor)
			{
					door.localEulerAngles -= new Vector3(1.0F, 0, 0);
					if(!audTrailer.isPlaying){
						audTrailer.Play();
				}
			}
			break;
		}
	}
}
