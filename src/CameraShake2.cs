using UnityEngine;

[System.Serializable]
public class CameraShake2 : MonoBehaviour
{
    /// <summary>
    /// Overwritten from camPos at the start of every Update, so values set in the Inspector do not
    /// persist past the first frame.
    /// </summary>
    public Vector3 originPosition;
    public Quaternion originRotation;

    public bool canDecay;
    public bool shakeTime;

    public bool fovUp;
    public bool fovDown = true;
    /// <summary>
    /// Shared Lerp factor for both FOV ramps; it keeps growing each frame and is reset to 0
    /// whenever the ramp direction switches.
    /// </summary>
    public float fovValue;
    public float fovSpeed = 0.4f;
    public float fovSpeed2 = 0.4f;
    public float shake_decay;
    public float shake_intensity;
    public Transform camPos;
    public GameObject mainCam;


	
	public void Start ()
    {
        Cursor.visible = false;
        // Falls back to the scene's main camera when none was assigned.
        if (mainCam == null) mainCam = Camera.main.gameObject;
	

       
	}

    public void Update()
    {
        originPosition = camPos.position;
        originRotation = camPos.localRotation;
       

        if (shake_intensity > 0)
        {
            // Each quaternion component gets its own random offset within ±0.2 × intensity; at
            // intensity 0.1 that is at most ±0.02 per component around camPos's rotation.
            transform.localRotation = new Quaternion(
                originRotation.x + Random.Range(-shake_intensity, shake_intensity) * .2f,
                originRotation.y + Random.Range(-shake_intensity, shake_intensity) * .2f,
                originRotation.z + Random.Range(-shake_intensity, shake_intensity) * .2f,
                originRotation.w + Random.Range(-shake_intensity, shake_intensity) * .2f);
            if (canDecay)
            {

                // The decay is per frame rather than per second, so 0.1 falls to about zero in
                // roughly ten frames.
                shake_intensity -= 0.01f;
            }
				
        }
       
        if (canDecay)
        {
            // Steps the FOV down by 0.6 each frame while it is above 60.
            if (mainCam.GetComponent<Camera>().fieldOfView > 60)
            {
                mainCam.GetComponent<Camera>().fieldOfView = mainCam.GetComponent<Camera>().fieldOfView - 0.6f;
            }
        }

        
            if (fovUp)
            {
                // Once fovValue reaches 1 the Lerp lands exactly on 80; at fovSpeed 0.4 that takes
                // 2.5 seconds.
                fovValue += Time.deltaTime * fovSpeed;
                mainCam.GetComponent<Camera>().fieldOfView = Mathf.Lerp(mainCam.GetComponent<Camera>().fieldOfView, 80, fovValue);
            }

            if (fovDown)
            {
                fovValue += Time.deltaTime * fovSpeed2;
                mainCam.GetComponent<Camera>().fieldOfView = Mathf.Lerp(mainCam.GetComponent<Camera>().fieldOfView, 60, fovValue);
            }
		
    }

    public void Shake ()
    {
        shakeTime = true;
        // StopShake first ends a constant shake, and it zeroes the intensity, so it comes before.
        StopShake();
        shake_intensity = 0.1f;
         

    }
    public void ShakeConstant ()
    {
        fovValue = 0;
        fovDown = false;
        fovUp = true;
         mainCam.GetComponent<Animation>().enabled = false;
		 shake_intensity = 0.04f;


    }

    public void StopShake ()
    {

        fovValue = 0;
        fovUp = false;
        fovDown = true;
       mainCam.GetComponent<Animation>().enabled = true;
        shake_intensity = 0;
        // Only the y component of the jittered rotation is cleared; x, z and w keep their last
        // shaken values.
        Quaternion rotation = transform.localRotation;
        rotation.y = 0;
        transform.localRotation = rotation;


    }

  
   

    
}
