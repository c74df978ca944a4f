/*
 * Keeps a single camera through a static instance and forces a 1280x720 fullscreen resolution. It
 * also runs timed screen shakes. CameraShake repeats BeginShake every 0.01 seconds and schedules
 * StopShake after the given length. Each BeginShake tick jitters the camera and sets the
 * AnalogGlitch strength by tier, and StopShake clears both.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour {
    /// <summary>
    /// The first camera to run Awake claims this field, and any later one destroys its own
    /// GameObject.
    /// </summary>
    public static MainCamera camera;
	float shakeAmount;

	// Use this for initialization
	void Awake () {
		// To make sure its the ONLY main camera we have
		if (camera == null)
		{
			camera = this;
		}
		else if (camera != this)
		{
			Destroy(gameObject);
		}

        //--------------------------------------------------------------------------------
        //RESTRICT RESOLUTION
        //--------------------------------------------------------------------------------
        Screen.SetResolution(1280,720, true);
    }

    
public void CameraShake(float amount, float length)
	{

		shakeAmount = amount;
		// Cancelling both pending calls first lets a new shake replace a running one, with its
		// length counted from this call.
		CancelInvoke("BeginShake");
		CancelInvoke("StopShake");
		InvokeRepeating("BeginShake", 0, .01f);
		Invoke("StopShake", length);
		}

        void BeginShake()
        {
            if (shakeAmount > 0)
            {
                Vector3 cameraPOS = camera.transform.position;

                // The offset is uniform in the range from -shakeAmount to shakeAmount. For
                // example, amount 2 with Random.value 0.25 gives 0.5 * 2 * 2 - 2 = -1.
                float offsetX = Random.value * shakeAmount * 2 - shakeAmount;
                float offsetY = Random.value * shakeAmount * 2 - shakeAmount;
                cameraPOS.x += offsetX;
                // Offsets add up from tick to tick, so a step that would pass ±10 on an axis is
                // undone to keep the camera in range.
                if (cameraPOS.x > 10 || cameraPOS.x < -10)
                {
                    cameraPOS.x -= offsetX;
                }
                cameraPOS.y += offsetY;
                if (cameraPOS.y > 10 || cameraPOS.y < -10)
                {
                    cameraPOS.y -= offsetY;
                }
                camera.transform.position = cameraPOS;
            // The glitch has three tiers: up to 1 is low, above 1 up to 2 is medium, and above 2
            // is high.
            if (shakeAmount <= 1)
            {
                AnalogGlitch.aGlitch.scanLineJitter = .25f;
                AnalogGlitch.aGlitch.colorDrift = .1f;
            }
            if (shakeAmount>1 && shakeAmount<=2)
            {
                AnalogGlitch.aGlitch.scanLineJitter = .37f;
                AnalogGlitch.aGlitch.colorDrift = .3f;
            }
            if (shakeAmount > 2)
            {
                AnalogGlitch.aGlitch.scanLineJitter = .5f;
                AnalogGlitch.aGlitch.colorDrift = .5f;
            }
        }
            
        }
		void StopShake()
		{
			CancelInvoke("BeginShake");
            AnalogGlitch.aGlitch.scanLineJitter = 0f;
            AnalogGlitch.aGlitch.colorDrift = 0f;
            // Returns the camera to a fixed resting position, not to wherever it stood before the
            // shake.
            camera.transform.position = new Vector3(-0.1f, 0f, -10);
			shakeAmount = 0f;
		}
	
	// Update is called once per frame
	void Update () {
	
	}
}
