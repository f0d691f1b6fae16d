/*
 * Orbits a camera around the player car. In LateUpdate, touch drags build up yaw and pitch angles
 * through Rotatenow. In FixedUpdate, Follownow eases the camera toward a point distance units
 * behind the target along that rotation. A touch that begins on an object named Horizontaltrack or
 * Verticalbutton does not rotate the camera, and isRotatenow carries that choice across frames.
 * Start puts the camera in restricted tutorial mode.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Orbit with zoom")] public class MouseOrbitImproved: MonoBehaviour
 {
    public Transform target;
    public float distance = 5.0f;
    public float xSpeed = 120.0f;
    public float ySpeed = 120.0f;

    public float yMinLimit = -20f;
    public float yMaxLimit = 80f;

    private float distanceMin = .5f;
    private float distanceMax = 15f;

    private Rigidbody rigidbody;
	[HideInInspector]
	public float Speedofcam=5f;
    public float Desiredcamspeed = 8f;
	public bool IsTutorial,IsRestrictCamera;

	private float x = 0.0f;
	private float y = 0.0f;

	LayerMask _Layermaskval;

    public static bool isRotatenow = false;

	private float Diff;
	public Camera cam;

	private float Xdiff,Ydiff,Xdiff1,Ydiff1;
	private RaycastHit hit;
	private Ray ray;
	private Vector3 negDistance;
	private Vector3 position ;
	private Quaternion rotation;

    void Start()
    {
		IsTutorial = IsRestrictCamera = false;
		Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;

		_Layermaskval = 15;
		_Layermaskval = ~_Layermaskval;
		// Starting at zero makes Follownow ease in, because Speedofcam climbs toward
		// Desiredcamspeed.
		Speedofcam =0;
		Input.multiTouchEnabled = true;

			IsTutorial = true;
			IsRestrictCamera = true;
			yMinLimit = 5f;
			// Equal limits pin distance to 10, so scroll-wheel zoom has no effect.
			distanceMin = distanceMax = 10f;
			isRotatenow = false;
			Rotatenow ();

			target = LevelManagerScript.Instance._goPlayerCar.transform;
    }

    void LateUpdate()
    {
		// Any timeScale other than 1, such as a pause, freezes the camera.
		if (Time.timeScale != 1 || target == null)
			return;

		if (Input.touchCount >= 0)
		{
			for (int i = 0; i < Input.touches.Length; i++)
			{
				if (Input.GetTouch (i).phase == TouchPhase.Began){
					// While both tutorial flags are set, a new touch ends input handling for the
					// frame, so touches cannot start a rotation.
					if (IsTutorial && IsRestrictCamera)
						return;
					
					#region Crane Zoom and Rotation

					ray = cam.ScreenPointToRay(Input.GetTouch(i).position);

					if (Physics.Raycast(ray, out hit, Mathf.Infinity)) {
						if (hit.transform.name == "Horizontaltrack" || hit.transform.name == "Verticalbutton") {
							isRotatenow = false;
							return;
						}

					}
					isRotatenow = true;
					
					Xdiff = Input.GetTouch (i).deltaPosition.x;
					Ydiff = Input.GetTouch (i).deltaPosition.y;

					#endregion
				}
					if (isRotatenow) {
						Xdiff1 = Input.GetTouch(i).deltaPosition.x;
						Ydiff1 = Input.GetTouch(i).deltaPosition.y;
						Xdiff1 = Xdiff1 - Xdiff;
						Ydiff1 = Ydiff1 - Ydiff;

						if (IsTutorial && IsRestrictCamera)
							return;

						Rotatenow();
					}

				// A finger that stops or lifts ends rotation until a new touch begins.
				if (Input.GetTouch (i).phase == TouchPhase.Stationary || Input.GetTouch(i).phase == TouchPhase.Ended)
				{
					isRotatenow = false;
				}

			}
		}
    }
		
	void FixedUpdate()
    {
		if (Time.timeScale != 1 || target == null)
			return;
		
		Follownow();
    }

	void Rotatenow()
    {
		if (target) {
			if (Input.touchCount >= 0) {
				for (int i = 0; i < Input.touchCount; i++) {
					// Yaw scales with distance and pitch does not. A 10-pixel swipe with xSpeed
					// 120 at distance 10 adds 36 degrees, and a 5-pixel upward swipe with ySpeed
					// 120 lowers y by 2.4.
					x += Input.GetTouch (i).deltaPosition.x * xSpeed * distance * 0.003f;
					y -= Input.GetTouch (i).deltaPosition.y * ySpeed * 0.004f;
				}
				
				y = ClampAngle (y, yMinLimit, yMaxLimit);
			}
		}
    }

	void Follownow()
    {
        
       		 Speedofcam = Mathf.Lerp(Speedofcam, Desiredcamspeed, 1 * Time.deltaTime);
				rotation = Quaternion.Euler(y, x, 0);
			  	// Scoll Zoom
				distance = Mathf.Clamp(distance - Input.GetAxis("Mouse ScrollWheel") * 5, distanceMin, distanceMax);
				 negDistance = new Vector3	(0.0f, 0.0f, -distance);
				 // Rotating (0,0,-distance) places the goal distance units behind the target along
				 // the view direction.
				 position = rotation * negDistance + target.position;

				transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Speedofcam * Time.deltaTime);
				transform.position = Vector3.Lerp(transform.position, position, Speedofcam * Time.deltaTime);
						    
    }

    public static float ClampAngle(float angle, float min, float max)
    {
        // Wraps only once, then clamps. For example, -370 becomes -10, and with limits 5 to 80 the
        // result is 5.
        if (angle < -360f)
            angle += 360f;
        if (angle > 360f)
            angle -= 360f;
        return Mathf.Clamp(angle, min, max);
    }
}
