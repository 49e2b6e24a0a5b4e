/*
 * Orbits the camera around the world origin with the mouse. Vertical drag moves yCurvePos within
 * 0..1: the lower half raises the camera, and the upper half tilts it down by up to 45 degrees.
 * Horizontal drag turns it, and the scroll wheel sets the distance within 2..10. The whole
 * transform is rebuilt from these values every frame.
 */
using UnityEngine;

public class OrbitCamera : MonoBehaviour {

    private Vector3 prevMouse = Vector3.zero;
    private Vector3 startPos;
    public float maxDollyHeight = 2f;
	private float orbitDistance;
	private float angle = 0;
	private float horizAngle = 0;
	private float yPos;
	private float yCurvePos;
    public float rotateSensitivity = 1f;
    public float translateSensitivity = 1f;
    public float ySensitivity = 1f;
    public float dollyFwdStep = 0.5f;
	// Use this for initialization
	void Start () {
		startPos = transform.position;
		yPos = startPos.y;
		orbitDistance = startPos.magnitude;
	}
	
	// Update is called once per frame
	void Update ()
    {
        Vector3 curMouse = Input.mousePosition;
        Vector3 diff = curMouse - prevMouse;
        // Scaling by screen width makes the drag independent of resolution: 19.2 pixels on a
        // 1920-wide screen becomes 10.
        diff /= Screen.width;
        diff *= 1000f;
        Debug.Log(diff);
        prevMouse = curMouse;
		if(Input.GetMouseButton(0))
        {
            yCurvePos = Mathf.Clamp(yCurvePos + ySensitivity * diff.y,0,1);
            // With maxDollyHeight 2, yCurvePos 0.25 gives height 1 and no tilt, and 0.75 gives
            // full height with a 22.5 degree tilt.
            float th = 0.5f;
            if (yCurvePos < th)
            {
                yPos = maxDollyHeight * yCurvePos / th;
                angle = 0;
            }
            else
            {
                yPos = maxDollyHeight;
                angle = 45 * (yCurvePos - th) / (1 - th);
            }
			horizAngle += rotateSensitivity * diff.x * Time.deltaTime ;
		}
		if(Input.GetAxis("Mouse ScrollWheel")<0)
		{
			orbitDistance = Mathf.Clamp(orbitDistance+dollyFwdStep, 2, 10);
		}
		if(Input.GetAxis("Mouse ScrollWheel")>0)
		{
			orbitDistance = Mathf.Clamp(orbitDistance-dollyFwdStep, 2, 10);
		}
		
		// Rotation is reset so the RotateAround calls below do not build up from frame to frame.
		transform.rotation = Quaternion.identity;
		
		transform.position = new Vector3( 0,yPos, orbitDistance);

		transform.RotateAround( Vector3.zero, Vector3.right, -angle ); //aina akselin suhteen?
		transform.RotateAround( new Vector3(0,yPos,0), Vector3.up, horizAngle ); // aina worldin akselin suhteen?
		transform.LookAt(new Vector3(0,yPos,0));
	}
	
}
