/*
 * Orbits this camera around a target transform each LateUpdate, placing it distance behind the
 * target at pitch angle and at yaw equal to the target's yaw plus rotationY, then looking at a
 * point above the target. The drag methods and Rotate change yaw and pitch. Drag acts only between
 * DragStart or EnablePanning(true) and DragEnd. ChangeDistance sets a goal distance that is
 * approached at distanceSpeed, and a raycast toward the camera shortens the distance when a
 * CameraCollision collider is in the way. Rallback and ChangeAngle ease yaw toward WantedRotationY
 * and pitch toward WantedAngle.
 */
using UnityEngine; 

public class SmoothFollow : MonoBehaviour { 
    public Transform target; 
    public float distance = 20f; 
    public float height = 2f; 
    public float targetHeight = 1f;
    public float angle = 45f; 
    public float heightDamping = 2f; 
    public float rotationDamping = 3f; 

    public float rotationX = 0;
    public float rotationY = 0;
    private float WantedRotationY = 0;
    public float distanceSpeed = 15;
    public float wantedDistance = 20f;
    public float WantedAngle = 45;

    bool enablePanning = false;
    Vector2 oldPosition;
    float dragSpeedX = 10;
    float dragSpeedY = 10;
    public float rayOriginDistance = 2;
    /// <summary>
    /// Set by Rallback and ChangeAngle, and cleared by Drag, by DragDelta, or once LateUpdate has
    /// finished easing.
    /// </summary>
    bool rallback = false;
    public void Rallback()
    {
        this.rallback = true;
    }
    public void ChangeAngle(float angle)
    {
        this.WantedAngle = angle;
        this.rallback = true;
    }
    public void ChangeDistance(float dist)
    {
        this.wantedDistance = dist;
    }
    public void StartPan(Vector2 position)
    {
        this.oldPosition = position;
    }
    public void DragStart(Vector2 position)
    {
        this.oldPosition = position;
        enablePanning = true;
    }

    public void Drag(Vector2 position)
    {
        if (!this.enablePanning)
            return;

        // Stops easing, so LateUpdate does not pull yaw and pitch back while dragging.
        this.rallback = false;
        Vector2 delta = position - this.oldPosition;
        this.oldPosition = position;

        this.rotationY = this.rotationY + delta.x * this.dragSpeedX * Time.deltaTime;
        this.angle += delta.y * this.dragSpeedY * Time.deltaTime;
        // Clamps pitch to 20..80 degrees; for example, 75 plus a step of 10 becomes 80.
        this.angle = Mathf.Min(Mathf.Max(20, this.angle), 80);
    }

    public void DragEnd()
    {
        enablePanning = false;
    }

    public void DragDelta(Vector2 delta)
    {
        this.rallback = false;
        this.rotationY = this.rotationY + delta.x * this.dragSpeedX * Time.deltaTime;
        // Unlike Drag, vertical motion is subtracted here, so the same delta tilts the pitch the
        // other way.
        this.angle -= delta.y * this.dragSpeedY * Time.deltaTime;
        this.angle = Mathf.Min(Mathf.Max(20, this.angle), 80);
    }

    public void Rotate(float x, float y)
    {
        // Sets the yaw offset outright but adds to the pitch without clamping it.
        this.rotationY = x;
        this.angle += y;
    }
	// Use this for initialization
	void Start () 
    {
	}

    public void EnablePanning(bool enable)
    {
        this.enablePanning = enable;
    }

	// Update is called once per frame
	void Update ()
    {
	}

    void LateUpdate() 
    { 
        if (!this.target)
            return;

        float wantedRotationAngle = this.target.eulerAngles.y + this.rotationY;
        float wantedHeight = this.target.position.y + this.height; 
       
        float currentRotationAngle = this.transform.eulerAngles.y;
        float currentHeight = this.transform.position.y;

        if (this.wantedDistance != this.distance)
        {
            {
                float direction = Mathf.Sign(this.wantedDistance - this.distance);
                this.distance += Time.deltaTime * this.distanceSpeed * direction;

                // If the step overshoots, the sign of the remaining gap flips and distance snaps
                // to the goal. For example, 19.9 toward 20 at speed 15 with deltaTime 0.02 gives
                // 20.2, which is set to 20.
                if (direction != Mathf.Sign(this.wantedDistance - this.distance))
                    this.distance = this.wantedDistance;
            }
          
        }

    // Yaw follows the wanted angle at once, with no damping.
    currentRotationAngle = wantedRotationAngle;
		Vector3 toCamera = this.transform.position - this.target.position;
	// The ray starts rayOriginDistance out from the target along the current target-to-camera
	// offset and is cast up to 100 units.
	Vector3 rayOrigin = this.target.position + (toCamera.normalized * this.rayOriginDistance);
		Ray ray = new Ray(rayOrigin,toCamera);
		
Debug.DrawLine(rayOrigin, rayOrigin + toCamera, Color.green);

    RaycastHit hit;
    
       if (Physics.Raycast(ray, out hit,100))
       {
            if (hit.collider.tag == "CameraCollision")
            {

                Debug.DrawLine(ray.origin, hit.point);
                float hitDist = (hit.point - ray.origin).magnitude;
                if (hitDist + rayOriginDistance < this.distance)
                {
                    // This can only shorten the distance. A hit 5 units along the ray with offset
                    // 2 caps the distance at 7.
                    this.distance = hitDist + rayOriginDistance;
                }
            }
       }

        if (this.rallback) 
        {
            this.rotationY = Mathf.LerpAngle(this.rotationY, this.WantedRotationY, this.rotationDamping * Time.deltaTime);
            this.angle = Mathf.LerpAngle(this.angle, this.WantedAngle, this.rotationDamping * Time.deltaTime);
            // Each frame LerpAngle covers rotationDamping*deltaTime of the remaining gap, and
            // easing ends when both angles are within 0.1.
            if (NGMath.Equal(this.angle, this.WantedAngle, 0.1f) && NGMath.Equal(this.rotationY, this.WantedRotationY, 0.1f))
            {
                this.rallback = false;
                print("end rallback");
            }
        }

        currentHeight = wantedHeight;
        // Convert the angle into a rotation 
        Quaternion currentRotation = Quaternion.Euler (this.angle, currentRotationAngle, 0);
     
        // Set the position of the camera on the x-z plane to: 
        // distance meters behind the target 
        this.transform.position = this.target.position; 
        // Moves back along the rotated forward axis, so positive pitch raises the camera. Pitch 45
        // with distance 20 puts it about 14.1 up and 14.1 back.
        this.transform.position -= currentRotation * Vector3.forward * this.distance;
        
        // Always look at the target 
        Vector3 target = this.target.transform.position;
        // Aims at the target's y plus height plus targetHeight.
        target.y = currentHeight + this.targetHeight;
        this.transform.LookAt (target);
    } 
}
