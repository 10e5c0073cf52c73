using UnityEngine;
using System.Collections;
using TweenLib;

/// <summary>
/// Camera Management of the camera will be done through this class. Camera will be locked at all times
/// to the parent object by default.
/// </summary>
public class CameraController : MonoBehaviour
{
    public GameObject trackee;

    public float DefaultCameraHeight;
    public float DefaultZoom;
    public float DefaultRotationX;
    public float DefaultRotationY;


    private Camera cam;

 

    /// <summary>
    /// returns the camera used for gameplay.
    /// </summary>
    /// <returns></returns>
    private Camera GetCamera()
    {
        if (cam == null)
        {
            cam = gameObject.GetComponentInChildren<Camera>();
            if (cam == null)
            {
                throw new UnityException("NO FUCKING CAMERA");   
            }
        }
        return cam;
    }

    /// <summary>
    /// Polls every frame until an object named Player1 exists, and only then tracks it.
    /// </summary>
    private IEnumerator InitTrackeeToPlayerOne()
    {
        GameObject target = GameObject.Find("Player1");
        // Find runs again in the condition, so the first lookup above has no effect on the result.
        while ((target = GameObject.Find("Player1")) == null)
        {
            Debug.Log("!");
            yield return null;
        }
        trackee = target;
    }

    // Use this for initialization
	void Start () {
	    GetCamera();
        ReInitView();
	    StartCoroutine("InitTrackeeToPlayerOne");
	}

		// Update is called once per frame
    void Update ()
    {
        // Inactive or missing trackees leave the rig where it was.
        if (trackee != null && trackee.activeInHierarchy)
        {
            IsoTranslateTo(trackee.transform.position);
        } 
    }

		/// <summary>
		/// To be used to follow all objects, character, blockade, etc
		/// </summary>
		/// <param name="target"></param>
		public void IsoTranslateTo(Vector3 target)
		{
			gameObject.transform.position = target; //the plane to follow is translated.
			
			
			//get my height
			float _height = GetCamera().transform.localPosition.y;
			
			//get my angles
			//convert them to radians
			float _AngleX = Mathf.Deg2Rad * GetCamera().transform.localRotation.eulerAngles.x;
			float _AngleY = Mathf.Deg2Rad * GetCamera().transform.localRotation.eulerAngles.y;

			//length on the ground
			float _oppositeHeight = _height/(Mathf.Tan(_AngleX));
			float _deltaX = _oppositeHeight * Mathf.Sin(_AngleY);
			float _deltaZ = _oppositeHeight * Mathf.Cos(_AngleY);

			Vector3 _localPos = new Vector3(-_deltaX, _height, -_deltaZ);
			
			GetCamera().transform.localPosition = _localPos;
			//while its following, its fixed distance in y, x and Z -ve
			

		}
		
		/// <summary>
		/// To be used to follow all creature objects, to allow accurate calculations
		/// </summary>
		/// <param name="target"></param>
		public void Target(Vector3 target)
		{
			IsoTranslateTo(target);
		}

		/// <summary>
		/// To be used to follow all creature objects.
		/// </summary>
		/// <param name="target"></param>
		public void Target(GameObject target)
		{
			if (target == null)
				return;
			Vector3 newTarget = target.transform.position;
			IsoTranslateTo(newTarget);
		}

		private void ReInitView()
		{
			var camera = GetCamera();
			// Sets the world position and rotation; IsoTranslateTo later recomputes only the local
			// position from these angles.
			camera.transform.position = new Vector3(0f, DefaultCameraHeight, 0f);
			camera.transform.rotation = Quaternion.Euler(DefaultRotationX, DefaultRotationY, 0f);
			camera.orthographicSize = DefaultZoom;
		}
		
		/// <summary>
		/// zooms in or out of the camera by the given amount.
		/// </summary>
		/// <param name="amount"></param>
		private void Zoom(int amount)
		{
			Camera cam = GetCamera();
			cam.orthographicSize += amount;
		}

		/// <summary>
		/// zooms the camera by a delta over a period of time. takes the delta and the duration.
		/// </summary>
		/// <param name="objects"></param>
		/// <returns></returns>
		private IEnumerator ZoomOverTime(object[] objects)
		{
			// Expects two boxed floats, the size delta and the duration; casting boxed ints to
			// float throws.
			if (objects.Length != 2)
			{
				throw new UnityException("Not enough parameters to Zoom, requires 2");
			}
			float delta = (float)objects[0];
			float time = (float)objects[1];

			float expired = 0.0f;
			float initial = GetCamera().orthographicSize;		
			while (expired < time)
			{
				expired += Time.deltaTime;
				
				// Elapsed time can go past the duration on the last frame; it is clamped to it, so the
				// final size is initial plus delta.
				GetCamera().orthographicSize = (float)Tween.Linear(Mathf.Clamp(expired, 0, time), initial, delta, time);
				yield return null;
			}
		}
		
}
