using UnityEngine;

public class Beta_animation_platoon : MonoBehaviour {

	public float speed = 1f;

	// Use this for initialization
	void Start () {
	
	}

	
	// Update is called once per frame
	void Update () {

		Animation anim = GetComponent<Animation>();
		float fps = 30;
		float discrePeriod = 10; //animation graphics chunks updated at this interval (in anim frames)
		int frame = (int)(Time.time*speed*fps);
		frame %= (int)(anim["beta"].length*fps);
		// Snaps to a multiple of discrePeriod, so frame 37 becomes 30 and the pose changes only
		// every 10 frames.
		frame =(int)(frame/discrePeriod);
		frame= (int)(frame*discrePeriod);
		anim["beta"].time = frame/fps;
	}
}
