/*
 * Drives the main camera after the one active vehicle from the Vehicles array. SetControls(0)
 * enables CarController2D on the first vehicle only. FixedUpdate eases a horizontal lead and a
 * zoom distance toward targets scaled by the vehicle's velocity. It also eases an extra zoom
 * toward GlobalScript.fCameraMover, writes GlobalScript.CurrentSpeed and counts down
 * GlobalScript.iFXSounds.
 */
using UnityEngine;

public class Vehicles2D : MonoBehaviour
{
    public GameObject[] Vehicles;
	private GameObject _currentVehicle;
	
    /// <summary>
    /// The horizontal lead and zoom start at plus or minus 5, and Start picks each sign at random.
    /// </summary>
    private float fXNow = 5;
    private float fZNow = 5;
    private float fZNowRounded;
    /// <summary>
    /// Divides velocity to get the camera targets. A larger divider gives a smaller lead and a
    /// smaller zoom.
    /// </summary>
    private float fDivider = 5;
    private float fZCameraMover = 0;

    //************************************//
    void Start()
    {
        SetControls(0);

        if (Random.Range(-5f, 5f) < 0)
        {
            fXNow = -5;
        }

        if (Random.Range(-5f, 5f) < 0)
        {
            fZNow = -5;
        }

        // The later checks override the earlier ones. A MaxSpeed of 100 gives 6, 50 gives 5.5 and
        // 10 gives 1.4.
        if (GlobalScript.MaxSpeed >= 80)
        {
            fDivider = GlobalScript.MaxSpeed * 0.06f;
        }

        if (GlobalScript.MaxSpeed < 80)
        {
            fDivider = GlobalScript.MaxSpeed * 0.11f;
        }

        if (GlobalScript.MaxSpeed < 20)
        {
            fDivider = GlobalScript.MaxSpeed * 0.14f;
        }
    }

    void FixedUpdate()
    {
        // Stays null when Vehicles is empty, and then the camera is never moved.
        if (_currentVehicle != null)
        {
            //***X***//
            if (fXNow < _currentVehicle.GetComponent<Rigidbody2D>().velocity.x / fDivider)
            {
                // Closes 2.5% of the gap each step. With a velocity x of 30 and a divider of 6 the
                // target is 5, so a lead of 0 becomes 0.125.
                fXNow += ((_currentVehicle.GetComponent<Rigidbody2D>().velocity.x / fDivider) - fXNow) * 0.025f;
            }

            if (fXNow > _currentVehicle.GetComponent<Rigidbody2D>().velocity.x / fDivider)
            {
                fXNow -= (fXNow - (_currentVehicle.GetComponent<Rigidbody2D>().velocity.x / fDivider)) * 0.025f;
            }

            // ScrapEffect compares this value with 30.
            GlobalScript.CurrentSpeed = _currentVehicle.GetComponent<Rigidbody2D>().velocity.magnitude;

            //***Z***//
            if ((GlobalScript.bGameOver) || (GlobalScript.bGameComplete) || (GlobalScript.bCarCrashed) || (GlobalScript.bGameExit))
            {
                // Both checks run in the same step and move fZNow toward 0.02 by 0.02. For
                // example, 1.0 becomes 0.98.
                if (fZNow > 0.02f)
                {
                    fZNow -= 0.02f;
                }

                if (fZNow < 0.02f)
                {
                    fZNow += 0.02f;
                }

                // Clears the shared camera offset, so fZCameraMover eases back to 0.
                GlobalScript.fCameraMover = 0;
            }

            else
            {
                // Eases zoom toward speed / (2 * divider) by 1% of the gap each step. A speed of
                // 24 with a divider of 6 gives a target of 2.
                if (fZNow < _currentVehicle.GetComponent<Rigidbody2D>().velocity.magnitude / (fDivider * 2))
                {
                    fZNow += ((_currentVehicle.GetComponent<Rigidbody2D>().velocity.magnitude / (fDivider * 2)) - fZNow) * 0.01f;
                }

                if (fZNow > _currentVehicle.GetComponent<Rigidbody2D>().velocity.magnitude / (fDivider * 2))
                {
                    fZNow -= (fZNow - (_currentVehicle.GetComponent<Rigidbody2D>().velocity.magnitude / (fDivider * 2))) * 0.01f;
                }
            }

            // Stops easing once the gap is 0.01 or less, so the value settles instead of creeping
            // forever.
            if (Mathf.Abs(GlobalScript.fCameraMover - fZCameraMover) > 0.01f)
            {
                if (fZCameraMover < GlobalScript.fCameraMover)
                {
                    fZCameraMover += (GlobalScript.fCameraMover - fZCameraMover) * 0.02f;
                }

                else if (fZCameraMover > GlobalScript.fCameraMover)
                {
                    fZCameraMover -= (fZCameraMover - GlobalScript.fCameraMover) * 0.02f;
                }
            }

            //FROZEN CAMERA VIBRATION...
            fZNowRounded = (fZNow + fZCameraMover) * 100;
            // Rounds to hundredths, so 1.23456 becomes 1.23. Small changes in zoom then do not
            // shake the camera.
            fZNowRounded = Mathf.Round(fZNowRounded);
            fZNowRounded = fZNowRounded / 100;

            // Inside FixedUpdate, Time.deltaTime is the fixed step. With 0.02 the factor is 0.6,
            // so the camera covers 60% of the remaining distance each step. The z position is -9
            // minus the rounded zoom.
            Camera.main.transform.position = Vector3.Lerp(
            Camera.main.transform.position,
            new Vector3(
            _currentVehicle.transform.position.x + fXNow,
            _currentVehicle.transform.position.y,
            -9f - fZNowRounded
            ), Time.deltaTime * 30f);

            //--------SOUND-----------//
            if (GlobalScript.iFXSounds > 0)
            {
                // Counts down once per physics step and stops at 0.
                GlobalScript.iFXSounds--;
            }
        }
    }
    void OnGUI()
    {

    }

    /// <summary>
    /// Enables the controller only on index id and stores that vehicle as the camera target. Every
    /// other vehicle is disabled.
    /// </summary>
    private void SetControls(int id)
    {
        for (int i = 0; i < Vehicles.Length; i++)
        {
            if (i == id)
            {
                Vehicles[i].GetComponent<CarController2D>().Enabled = true;
                _currentVehicle = Vehicles[i];
            }

            else
            {
                Vehicles[i].GetComponent<CarController2D>().Enabled = false;
            }
        }
    }
}
