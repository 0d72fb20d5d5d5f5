using UnityEngine;


/// <summary>
/// Turns this object about the world Y axis to face the mouse while the left button is held.
/// </summary>
public class RotationObject : MonoBehaviour {

    // Public values
    public Camera cam;
    public float rotationSpeed = 8f;

    // Private values
    private bool down = true;
    // The hit point we found before
    RaycastHit mouseHit;
    RaycastHit mouseHit1;
    Vector3 MouseStartPoint;

    Quaternion StickStart;

    void Start () {

        
    }
	
	// Update is called once per frame
	void Update () {

        if (Input.GetMouseButtonDown(0))
        {

            MouseDown();
            
        }
        if (Input.GetMouseButton(0))
        {

            RotateObject();
        }

        if (Input.GetMouseButtonUp(0))
        {

            down = false;
        }
    }

    private void RotateObject()
    {

        Vector3 CurrentMousePos = Input.mousePosition;

       
        // Depth for ScreenToWorldPoint is the camera's height above this object, so the point
        // lands on the object's horizontal plane.
        CurrentMousePos.z = cam.transform.position.y
                               - transform.position.y;
        Vector3 wolrdCurrPoint = cam.ScreenToWorldPoint(
            CurrentMousePos);

        // A drag shorter than one world unit from the press point is ignored.
        Vector3 dif = MouseStartPoint - wolrdCurrPoint;
        if (dif.magnitude >= 1)
        {

            // On the first qualifying drag frame the rotation is restored to its value at press
            // time before easing starts.
            if (down)
            {
                down = false;
                transform.rotation = StickStart;
            }
            float angle;
            
            // Atan2 of the Z and X offsets, converted to degrees and negated to match Unity's
            // clockwise Y rotation.
            angle = -Mathf.Atan2(
            transform.position.z - wolrdCurrPoint.z,
            transform.position.x - wolrdCurrPoint.x
            ) * 180 / Mathf.PI;
            // Slerp by rotationSpeed * deltaTime eases toward the target; at 8 and 60 fps each
            // frame covers about 13% of the gap.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, angle, 0), rotationSpeed * Time.deltaTime);
        }
    }
    
    /// <summary>
    /// Records the press point and the starting rotation used by RotateObject.
    /// </summary>
    private void MouseDown()
    {
       down = true;
        // Kept in world units on this object's plane, as RotateObject measures the drag.
        MouseStartPoint = Input.mousePosition;
        MouseStartPoint.z = cam.transform.position.y - transform.position.y;
        MouseStartPoint = cam.ScreenToWorldPoint(MouseStartPoint);
        StickStart = transform.rotation;
    }

    // This method handles the mouse drag, raycasting and orienting our object
    private void MouseDrag()
    {
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out mouseHit, 1000))
        {
            // Ignore mouse drag when the drag is small
            // This prevents annoying behaviour when the player is 
            // attempting to click the object
            Vector3 dif = MouseStartPoint - mouseHit.point;
            if (dif.magnitude >= 0.5)
            {
                float angle;
                angle = -Mathf.Atan2(
                transform.position.z - mouseHit.point.z,
                transform.position.x - mouseHit.point.x
                ) * 180 / Mathf.PI;
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, angle, 0), rotationSpeed * Time.deltaTime);
            }
        }
    }
}
