/*
 * Turns the player in 45-degree steps from downward touch swipes or the arrow keys, and turns
 * swipes into aim-and-fire when a revolver, rocket or sniper can shoot. Update tracks one touch
 * from start to end and hands the finished swipe to SwipeDirection, which either fires or sets
 * isLeft or isRight. A later Update consumes that flag or an arrow key press. If the car is
 * grounded and CarDist is at most 100, it plays effects, asks GetRotation for the new heading and
 * starts ComplatePlayerRotation to apply it.
 */
using UnityEngine;
using System.Collections;

public class SwipeDetector : MonoBehaviour
{
    public enum PlayerRotationState { Right, Left, Foroward, Backward }

    [SerializeField]
    [Header("scripts")]
    CountDownCtrl countDownScreen;
    
    [Header("Player Rotation Veriables")]
    [Space]
    public bool isPlayerRotating = false;
    /// <summary>
    /// Last heading chosen by GetRotation; it keeps its old value when the current heading matches
    /// no band.
    /// </summary>
    public int NewRatation;
    Gyroscope m_Gyro;
    public bool isCanSwipe;
    /// <summary>
    /// Set by SwipeDirection and cleared by the next Update that reads them, whether or not the
    /// turn is applied.
    /// </summary>
    public bool isRight;
    public bool isLeft;
    public int GetCurrentRotation;

    /// <summary>
    /// Compared in SwipeDirection against the swipe length.
    /// </summary>
    [SerializeField]
    [Space]
    float tSensitivity = 0.25f;// Touch Sensitivity in Pixels :\  Experimental value
    /// <summary>
    /// Heading in degrees, stepped by GetRotation and written to the transform's y rotation by
    /// ComplatePlayerRotation.
    /// </summary>
    public int currentRotation;
    /// <summary>
    /// Zero in these four means no point recorded since the last reset, and the Moved check treats
    /// a zero end coordinate as needing a refresh.
    /// </summary>
    private float swipe_Initial_X = 0;
    private float swipe_Final_X = 0;
    private float swipe_Initial_Y = 0;
    private float swipe_Final_Y = 0;
    public int toucheCount = 0;
    //cache veriables
    private float swipe_Delta_X = 0;
    private float swipe_Delta_Y = 0;
    private float angle = 0;
    private float swipe_Distance = 0;
    //Local_Booleans
    public bool swipeDown = false;
    public bool swipeUp = false;
    public bool swipeRight = false;
    public bool swipeLeft = false;

    void Update()
    {
            // Only single-finger touches are tracked; with two or more fingers the stored points
            // stay as they were.
            if (Input.touchCount == 1)
            {
                if (Input.touches[0].phase == TouchPhase.Began)
                {
                toucheCount = 1;
                swipe_Initial_X = Input.touches[0].position.x;
                    swipe_Initial_Y = Input.touches[0].position.y;
                }
                else if (Input.touches[0].phase == TouchPhase.Moved)
                {
                    // Skips the refresh only when the stored end point is nonzero and equals the
                    // start point in both axes.
                    if (((swipe_Final_X == 0) || (swipe_Final_Y == 0)) || (swipe_Final_Y != swipe_Initial_Y) || (swipe_Final_X != swipe_Initial_X))
                    {
                        swipe_Final_X = Input.touches[0].position.x;
                        swipe_Final_Y = Input.touches[0].position.y;
                    }
                }
                else if (Input.touches[0].phase == TouchPhase.Ended && ((swipe_Initial_X != swipe_Final_X && swipe_Initial_Y != swipe_Final_Y) || isPlayerRotating))
                {
                    // Reached only when the stored end point differs from the start in both axes,
                    // or isPlayerRotating is set; the lift-off position then replaces the end
                    // point.
                    swipe_Final_X = Input.touches[0].position.x;
                    swipe_Final_Y = Input.touches[0].position.y;
                    SwipeDirection();//swipe has ended calculate the swipe direction
                }
            }

        // When both flags are pending, left runs now and right stays set for a later frame.
        if (isLeft || Input.GetKeyDown(KeyCode.LeftArrow))
        {

            // The state change and the cleared flag apply even when the grounding or distance
            // check below rejects the turn.
            person.instant.state = "LEFT";
            isLeft = false;
            if (CarMotor.instance.isgrounded && person.instant.CarDist <= 100)
            {
                countDownScreen.DropEvent();

                // Car 14 plays the police clip on m_Pilot; any other car plays the drift sound.
                if (UT.SelectedCar == 14)
                {
                    if (SoundManager_Ex.inst.m_Pilot != null)
                    {
                        SoundManager_Ex.inst.m_Pilot.clip = SoundManager_Ex.inst.PoliceCar;
                        SoundManager_Ex.inst.m_Pilot.Play();
                    }
                }
                else
                    SoundManager_Ex.inst.PlayDrifting();
                person.instant.Body_moved = 731.34f;
                person.instant.PlayParticle();
                // Left turn: for example 90 becomes 45, and 0 becomes 315.
                currentRotation = GetRotation(currentRotation, false, true);
                Debug.Log("SWIPE_LEFT");

                StartCoroutine(ComplatePlayerRotation());
            }
        }

        else if (isRight || Input.GetKeyDown(KeyCode.RightArrow))
        {

            person.instant.state = "RIGHT";
            isRight = false;
            if (CarMotor.instance.isgrounded && person.instant.CarDist <= 100)
            {
                countDownScreen.DropEvent();

                if (UT.SelectedCar == 14)
                {
                    if (SoundManager_Ex.inst.m_Pilot != null)
                    {
                        SoundManager_Ex.inst.m_Pilot.clip = SoundManager_Ex.inst.PoliceCar;
                        SoundManager_Ex.inst.m_Pilot.Play();
                    }
                }
                else
                    SoundManager_Ex.inst.PlayDrifting();
                person.instant.Body_moved = 491.34f;
                person.instant.PlayParticle();
                // Right turn: for example 90 becomes 135, and 315 wraps to 0.
                currentRotation = GetRotation(currentRotation, true, false);
                Debug.Log("SWIPE_RIGHT");
                StartCoroutine(ComplatePlayerRotation());
            }
        }
       
    }

    /// <summary>
    /// Steps a heading by 45 degrees, accepting headings within one degree of each multiple of 45,
    /// with 359 counted as 0. The parameters hide the fields of the same names, so the arguments
    /// pick the direction. If both are true the left step runs last and wins. If no band matches,
    /// the previous NewRatation is returned and dir is unchanged.
    /// </summary>
    public int GetRotation(int CurrentRotation, bool isRight, bool isLeft)
    {
        if (isRight)
        {
            if (CurrentRotation == 359 || CurrentRotation == 0 || CurrentRotation == 1)
            {
                NewRatation = 45;
                GameplayController.dir = UnityEngine.ZendaVoSDK.TouchConfig.Direction.RIGHT;
            }
            else if (CurrentRotation >= 44 && CurrentRotation <= 46)
        {
            NewRatation = 90;GameplayController.dir=UnityEngine.ZendaVoSDK.TouchConfig.Direction.RIGHT;
        }
        else if (CurrentRotation >= 89 && CurrentRotation <= 91)
        {
            NewRatation = 135;GameplayController.dir=UnityEngine.ZendaVoSDK.TouchConfig.Direction.RIGHT;
        }
        else if (CurrentRotation >= 134 && CurrentRotation <= 136)
        {
            NewRatation = 180;GameplayController.dir=UnityEngine.ZendaVoSDK.TouchConfig.Direction.RIGHT;
        }
        else if (CurrentRotation >= 179 && CurrentRotation <= 181)
        {
            NewRatation = 225;GameplayController.dir=UnityEngine.ZendaVoSDK.TouchConfig.Direction.RIGHT;
        }
        else if (CurrentRotation >= 224 && CurrentRotation <= 226)
        {
            NewRatation = 270;GameplayController.dir=UnityEngine.ZendaVoSDK.TouchConfig.Direction.RIGHT;
        }
        else if (CurrentRotation >= 269 && CurrentRotation <= 271)
        {
            NewRatation = 315;GameplayController.dir=UnityEngine.ZendaVoSDK.TouchConfig.Direction.RIGHT;
        }
        else if (CurrentRotation >= 314 && CurrentRotation <= 316)
        {
            NewRatation = 0;GameplayController.dir=UnityEngine.ZendaVoSDK.TouchConfig.Direction.RIGHT;
        }
    }

    if (isLeft)
    {
            if (CurrentRotation == 359 || CurrentRotation == 0 || CurrentRotation == 1)
            {
                NewRatation = 315;

                GameplayController.dir = UnityEngine.ZendaVoSDK.TouchConfig.Direction.LEFT;
            }
            else if (CurrentRotation >= 44 && CurrentRotation <= 46)
            {
                NewRatation = 0; GameplayController.dir = UnityEngine.ZendaVoSDK.TouchConfig.Direction.LEFT;
            }
            else if (CurrentRotation >= 89 && CurrentRotation <= 91)
            {
                NewRatation = 45; GameplayController.dir = UnityEngine.ZendaVoSDK.TouchConfig.Direction.LEFT;
            }
            else if (CurrentRotation >= 134 && CurrentRotation <= 136)
            {
                NewRatation = 90; GameplayController.dir = UnityEngine.ZendaVoSDK.TouchConfig.Direction.LEFT;
            }
            else if (CurrentRotation >= 179 && CurrentRotation <= 181)
            {
                NewRatation = 135; GameplayController.dir = UnityEngine.ZendaVoSDK.TouchConfig.Direction.LEFT;
            }
            else if (CurrentRotation >= 224 && CurrentRotation <= 226)
            {
                NewRatation = 180; GameplayController.dir = UnityEngine.ZendaVoSDK.TouchConfig.Direction.LEFT;
            }
            else if (CurrentRotation >= 269 && CurrentRotation <= 271)
            {
                NewRatation = 225; GameplayController.dir = UnityEngine.ZendaVoSDK.TouchConfig.Direction.LEFT;
            }
            else if (CurrentRotation >= 314 && CurrentRotation <= 316)
            {
                NewRatation =270; GameplayController.dir = UnityEngine.ZendaVoSDK.TouchConfig.Direction.LEFT;
            }
        }
    // Cleared on every call, even when no band matched.
    isPlayerRotating = false;
        return NewRatation;
    }

    public IEnumerator ComplatePlayerRotation()
    {
        // Yielding a plain value waits one frame, so the new heading lands on the frame after
        // Update chose it.
        yield return 1;

        // Update has already cleared isRight and isLeft, so the turn is made for either side.
        transform.rotation = Quaternion.Euler(0f, currentRotation, 0f);

    yield return 0; ;

    }

    private void SwipeDirection()
    {
        // Deltas are end minus start in screen pixels, so a downward swipe gives a negative y.
        swipe_Delta_X = swipe_Final_X - swipe_Initial_X;
        swipe_Delta_Y = swipe_Final_Y - swipe_Initial_Y;
        swipe_Distance = UT.CountDistance(new Vector3(0f, 0f), new Vector3(swipe_Delta_X, swipe_Delta_Y));
        // Signed angle in degrees from the +x axis, negative for clockwise; (-40,-30) gives about
        // -143 and (40,-30) about -37, so any downward swipe is negative.
        angle = Vector2.SignedAngle(new Vector2(1, 0), new Vector2(swipe_Delta_X, swipe_Delta_Y));
        // In this mode swipes only aim and fire, and only when at least tSensitivity long; the
        // stored points are not reset on this path.
        if ((GameManager_Ex.instance.SelectedGun == UT.GUN.Revolver || GameManager_Ex.instance.SelectedGun == UT.GUN.Rocket || GameManager_Ex.instance.SelectedGun == UT.GUN.Sniper) && (GameManager_Ex.instance.CanShoot))
        {
            if (tSensitivity <= swipe_Distance)
            {
                // Each pixel of swipe moves the aim 30 units with x inverted: a (10,-4) swipe
                // subtracts 300 from x and 120 from y.
                drag_gun.instance.drag_direction.direction.x -= swipe_Delta_X * 30;// drag for bullet direction
                drag_gun.instance.drag_direction.direction.y += swipe_Delta_Y * 30;// drag for bullet direction

                if (SoundManager_Ex.inst.InGameSource != null)
                {
                    SoundManager_Ex.inst.InGameSource.Stop();
                    SoundManager_Ex.inst.InGameSource.clip = SoundManager_Ex.inst.Rifle_Fire;
                    SoundManager_Ex.inst.InGameSource.Play();
                    SoundManager_Ex.inst.InGameSource.loop = false;
                }
                ShootBullet.instance.shootBullet();
            }
        }
        else
        {
            // The reset runs after the deltas were already copied into swipe_Delta_X and
            // swipe_Delta_Y, so they stay valid.
            ResetSwipeControl();

            // A down-left swipe turns left, a down-right swipe turns right.
            if (swipe_Delta_Y < 0 && swipe_Delta_X < 0 && angle < 0)
            {
                // Upward swipes, flat swipes and swipes with exactly zero horizontal movement
                // match neither branch and set no flag.
                swipeLeft = true;
                Debug.Log("LEFT..");
                isLeft = true;
            }
            else if (swipe_Delta_Y < 0 && swipe_Delta_X > 0 && angle < 0)
            {
                swipeRight = true;
                Debug.Log("Right..");
                isRight = true;
            }
        }

    }
    /// <summary>
    /// Clears the stored points and swipe flags; isLeft and isRight stay set for Update to consume.
    /// </summary>
    private void ResetSwipeControl()
    {
        swipe_Initial_X = 0;
        swipe_Initial_Y = 0;
        swipe_Final_X = 0;
        swipe_Final_Y = 0;
        toucheCount = 0;
        swipeDown = false;
        swipeUp = false;
        swipeLeft = false;
        swipeRight = false;
    }
}
