/*
 * Orbits the camera around pivot using a pitch and yaw (angle) and a distance, all measured from
 * the direction of the starting position. flyTo sets target angles and a distance, and Update
 * eases toward them until it is close or the mouse is pressed; after that, dragging and scrolling
 * take over. updateTransform pushes the camera out past rockMesh, and the final position is
 * averaged over recent frames before the camera looks at pivot.
 */
using UnityEngine;
using RennoVex;

public class OrbitCamera2 : MonoBehaviour {

    public Vector3 pivot = new Vector3(0,1.5f,0);
    public MeshCollider rockMesh;
    private float distance;
    private RennoVex.RunningVector3Mean filteredPos = new RennoVex.RunningVector3Mean(5);
	private Vector3 prevMouse = Vector3.zero;
    public float sensitivity = 4f;
    private Vector3 startPos;

    public float dollyFwdStep = 0.5f;

	// Use this for initialization
	void Start () {
        transform.LookAt(pivot);
        startPos = transform.position;
        distance = (transform.position - pivot).magnitude;
        filteredPos.reset(startPos);
        // The camera starts turned 20 degrees in pitch, 90 in yaw and 2 units farther out. The
        // filter is reset at that pose so the average does not blend in startPos, and the camera
        // then flies back toward the start view.
        angle.x += 20;
        angle.y += 90;
        distance += 2;

        updateTransform();
        filteredPos.reset(transform.position);
        flyTo(startPos);

	}

    /// <summary>
    /// In degrees: x turns about the camera's right axis and y about world up, both from the
    /// direction of startPos.
    /// </summary>
    Vector2 angle = new Vector2(0,0);
    bool isFlying;
    Vector2 flyTargetAngle = Vector2.zero;
    float flyTargetDist;
    /// <summary>
    /// The fraction of the remaining gap kept per 60 Hz frame. After the first flight ends it drops
    /// to 0.95, so later flights move faster.
    /// </summary>
    float flySlowness = 0.98f;

    /// <summary>
    /// Targets are measured from startPos, not from the current pose, because angle is also
    /// relative to startPos. Yaw comes from the XZ projections, and pitch comes from (horizontal
    /// length, height) pairs.
    /// </summary>
    public void flyTo(Vector3 target)
    {
        isFlying = true;
        Vector3 fromPivotToCurr = (startPos - pivot);
        Vector3 fromPivotToTgt = (target - pivot);
        Vector2 fromToXZ = new Vector2(fromPivotToCurr.x,fromPivotToCurr.z);
        Vector2 toTgtXZ = new Vector2(fromPivotToTgt.x,fromPivotToTgt.z);
        flyTargetAngle.y = -GeometryUtils.fromToAngle2dShortest(fromToXZ.normalized,toTgtXZ.normalized);
        fromToXZ = new Vector2(fromToXZ.magnitude,fromPivotToCurr.y);
        toTgtXZ = new Vector2(toTgtXZ.magnitude,fromPivotToTgt.y);
        flyTargetAngle.x = GeometryUtils.fromToAngle2dShortest(fromToXZ.normalized,toTgtXZ.normalized);
        flyTargetDist = fromPivotToTgt.magnitude;
    }

    void updateTransform()
    {
        transform.position = startPos;
        transform.LookAt(pivot);
        Vector3 dir = (startPos - pivot).normalized;

        transform.position = pivot + distance*dir;
        transform.RotateAround(pivot,transform.right,angle.x);
        transform.RotateAround(pivot,Vector3.up,angle.y);

        dir = (transform.position - pivot).normalized;
        // The ray starts 10 units out and points back at pivot. The farthest rockMesh hit within
        // 10 units sets a minimum distance 0.5 beyond that hit, so this step can only increase
        // distance.
        Ray ray = new Ray(pivot + 10*dir,-dir);
        var hits = Physics.RaycastAll(ray);
        float newDist = 0;
        foreach(var hit in hits)
        {
            if(hit.collider==rockMesh)
            {
                if(hit.distance<10f)
                    newDist = Mathf.Max(newDist,(hit.point - pivot).magnitude);

            }
            distance = Mathf.Max(newDist+0.5f,distance);
        }

        transform.position = pivot + distance*dir;
   
    }

	// Update is called once per frame
	void Update () {
        Vector3 curMouse = Input.mousePosition;
        Vector3 diff = curMouse - prevMouse;
        diff /= Screen.width;
        diff *= 1000;
        diff *= sensitivity;
        prevMouse = curMouse;

        if(isFlying)
        {
            // This keeps easing independent of frame rate. At 60 fps the camera closes 2% of the
            // gap per frame; at 30 fps it uses 0.98 squared, about 0.96, and closes about 4%.
            float slowness = Mathf.Pow(flySlowness,Time.deltaTime/0.01666666f);
            angle.x += (1-slowness) * Mathf.DeltaAngle(angle.x,flyTargetAngle.x);
            angle.y += (1-slowness) * Mathf.DeltaAngle(angle.y,flyTargetAngle.y);
            distance = slowness * distance + (1-slowness) * flyTargetDist;

            // The flight ends on a mouse press or once both angles are within 1 degree; distance
            // is not checked.
            if(Input.GetMouseButton(0) || (Mathf.Abs(Mathf.DeltaAngle(angle.x,flyTargetAngle.x))<1 && Mathf.Abs(Mathf.DeltaAngle(angle.y,flyTargetAngle.y))<1) )
            {
                isFlying = false;
                flySlowness=0.95f;
            }
        }

        if(!isFlying)
        {
            if(Input.GetMouseButton(0))
            {
                isFlying = false;
                // Pitch is clamped to -40..60 degrees, and dragging up lowers it.
                angle.x = Mathf.Clamp(angle.x-diff.y,-40,60);
                angle.y += diff.x;
            }
            if(angle.x>181f)
                angle.x-=360f;
            else
            if(angle.x<-181f)
                angle.x+=360f;
            if(Input.GetAxis("Mouse ScrollWheel")<0)
			{
				distance = Mathf.Clamp(distance+dollyFwdStep, 2, 10);
			}
		    if(Input.GetAxis("Mouse ScrollWheel")>0)
			{
				distance = Mathf.Clamp(distance-dollyFwdStep, 2, 10);
			}
        }


        updateTransform();
        // The position is averaged over the last 5 frames, so the LookAt is repeated to face pivot
        // again from the smoothed spot.
        filteredPos.putSample(transform.position);
        transform.position = filteredPos.output;
        transform.LookAt(pivot);
	}
}
