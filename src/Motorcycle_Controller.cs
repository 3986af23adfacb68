/*
 * Drives a physics motorcycle and its rider. Update reads keyboard or touch input into the
 * accelerate, brake, left and right flags, then scores flips and stunts, plays rider animations,
 * sets engine pitch and runs the finish sequence. When the static crash flag is set, Update turns
 * the rider into a ragdoll. FixedUpdate turns the input flags into wheel torque, drag and body
 * torque, and raycasts under the rear wheel to set inAir. Start must cache the components on the
 * objects tagged Cake, GameController and Sound before either update runs. Stunts run as a
 * coroutine that bends Time.timeScale into a slow-motion arc and pays out once the exit clip ends.
 */
using System.Collections;
using UnityEngine;

public class Motorcycle_Controller : MonoBehaviour
{
    //System Access Variables
    private PlayerPrefsData playerPrefsData;
    private TouchZone touchZone;
    private CakeFactory cakeFactory;
    private SoundControl soundControl;

    //Bike Variables
    public static bool isControllable = true;
    /// <summary>
    /// Serves three roles: the wheels' maxAngularVelocity cap, the torque impulse per second in
    /// FixedUpdate, and the divisor of squared wheel spin when engine pitch is derived.
    /// </summary>
    public float speed = 60;
    /// <summary>
    /// Lean torque while the raycast finds ground; FixedUpdate applies it as value*100*deltaTime,
    /// e.g. 20*100*0.02 = 40 per step at a 0.02 s physics step.
    /// </summary>
    public float groundedWeightFactor = 20;
    public float inAirRotationSpeed = 10;
    /// <summary>
    /// Scales the lift pushed under the front wheel when leaning back on the ground; the lift also
    /// grows with squared speed and with device tilt.
    /// </summary>
    public float wheelieStrength = 15;

    //Control Variables
    public static bool crash;
    /// <summary>
    /// crash requests the ragdoll sequence and crashed records that it has run, so the crash block
    /// in Update executes once per crash.
    /// </summary>
    public static bool crashed;
    /// <summary>
    /// Start clears it; when it is true and the player accelerates, Update unlocks control and
    /// clears it again.
    /// </summary>
    public static bool isReady;              //specifies if the bike should be controllable or not
    
    //Motorcycle Components
    public Rigidbody body;
    public Transform frontFork;
    public Transform frontWheel;
    public Transform rearFork;
    public Transform rearWheel;
    /// <summary>
    /// Holds the Animation with the clips named in Start, Update and StuntAnimation; on a crash it
    /// is moved one level up the hierarchy.
    /// </summary>
    public Transform tGrimRider;

    //Grim Rider Components
    public Rigidbody hips;
    public Rigidbody spine;
    public Rigidbody head;
    public Rigidbody leftUpLeg;
    public Rigidbody leftLeg;
    public Rigidbody leftFoot;
    public Rigidbody rightUpLeg;
    public Rigidbody rightLeg;
    public Rigidbody rightFoot;
    public Rigidbody leftArm;
    public Rigidbody leftForeArm;
    public Rigidbody leftHand;
    public Rigidbody rightArm;
    public Rigidbody rightForeArm;
    public Rigidbody rightHand;

    //inAir and onGround variables
    RaycastHit hit;
    bool onGround;
    /// <summary>
    /// True when the rear-wheel ray hits nothing or hits a collider tagged Star, CameraChange,
    /// DustArea or Ladder. It is refreshed only while controllable, and it picks the torque type,
    /// brake drag, screech and whether a running stunt becomes a crash.
    /// </summary>
    bool inAir;

    //Sound Variables
    AudioSource audioSource;
    /// <summary>
    /// Carries over between frames; both Update branches and the final clamp adjust it from its
    /// previous value.
    /// </summary>
    float pitch;

    //Misc Variables
    Vector3 tempPosition;
    /// <summary>
    /// Recomputed each physics step from squared speed, clamped to 0.3..1.
    /// </summary>
    float smooth;
    /// <summary>
    /// Armed when the body's roll passes through 210..220 degrees. The next frame with roll above
    /// 320 or below 30 pays 100 points and disarms it.
    /// </summary>
    bool flip;

    /// <summary>
    /// Written in Update only while controllable and read by FixedUpdate; when control is lost they
    /// keep their last values.
    /// </summary>
    bool accelerate;
    bool brake;
    bool left;
    bool right;
    /// <summary>
    /// Records that the In clip has started, so the matching Out clip plays once on release instead
    /// of the In clip restarting every frame.
    /// </summary>
    bool bLeftAnimated;
    bool bRightAnimated;
    bool bChrist;
    bool bChristAnimated;
    bool bSuperman;
    bool bSupermanAnimated;
    bool bSideKick;
    bool bSideKickAnimated;
    /// <summary>
    /// Set from stunt start until the coroutine finishes or Update cancels it. While set, it blocks
    /// new stunts, the flip clips and the first pitch update.
    /// </summary>
    bool bStuntOn;

    private Transform tCameraTarget;
    private bool bLevelEnd;
    public GameObject tailLight;
    public GameObject exhaust;
    public GameObject barrel;
    /// <summary>
    /// Counts down only while controllable and near standstill; reaching zero sends the barrel.
    /// </summary>
    private float killTimer;
    private bool killPlayer;
    private bool killedPlayer;

    void Start()
    {
        // Five seconds of near-standstill in x before the barrel is dropped.
        killTimer = 5;

        playerPrefsData = GameObject.FindGameObjectWithTag("Cake").GetComponent<PlayerPrefsData>();
        cakeFactory = GameObject.FindGameObjectWithTag("Cake").GetComponent<CakeFactory>();
        touchZone = GameObject.FindGameObjectWithTag("GameController").GetComponent<TouchZone>();
        soundControl = GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundControl>();

        // The Halo component is fetched by name and its enabled property set via reflection; it
        // starts off and is lit only while braking.
        tailLight.GetComponent("Halo").GetType().GetProperty("enabled").SetValue(tailLight.GetComponent("Halo"), false, null);

        // Static fields keep their values across scene loads, so each run resets them here.
        crash = false;                          //Initialize crash to false
        crashed = false;
        isControllable = true;                  //Initialize bike to controllable
        isReady = false;                        //Initialize bike (just in case)

        tCameraTarget = body.transform.FindChild("CameraTarget");
        // << Ignore Collisions >>
        Physics.IgnoreCollision(frontWheel.collider, body.collider); //Ignores collider between wheel and body
        Physics.IgnoreCollision(rearWheel.collider, body.collider); //Ignores collider between wheel and body
        // Layer-wide ignores stop the ragdoll bodies and the bike's parts from pushing against
        // each other.
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Motorcycle"), LayerMask.NameToLayer("Ragdoll"), true);
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Motorcycle"), LayerMask.NameToLayer("Motorcycle"), true);

        // << Sound >>
        audioSource = soundControl.bikeSounds[2];

        // << Bike Components >>
        rearWheel.GetComponent<Rigidbody>().maxAngularVelocity = speed;
        // Caps wheel spin at speed rad/s (60 by default), which also bounds the pitch term
        // computed in Update.
        frontWheel.GetComponent<Rigidbody>().maxAngularVelocity = speed;
        
        // The bike starts locked. It becomes controllable only through the isReady branch in
        // Update, when UpArrow or the on-screen accelerate button is pressed.
        isControllable = false;


        // << Animation Speed >>
        tGrimRider.animation["ChristIn"].speed = 1.0f;
        // These playback speeds must match the divisors in StuntAnimation: 1, 1.5 and 2 for the In
        // clips, and 1.5, 1.8 and 2 for the Out clips. Changing one without the other throws off
        // the stunt timing.
        tGrimRider.animation["ChristOut"].speed = 1.5f;
        tGrimRider.animation["SupermanIn"].speed = 1.5f;
        tGrimRider.animation["SupermanOut"].speed = 1.8f;
        tGrimRider.animation["SideKickIn"].speed = 2.0f;
        tGrimRider.animation["SideKickOut"].speed = 2.0f;

        CollisionSound.bPlaySound = true;
    }
    
    void Update()
    {
        if (cakeFactory.GetFinishStatus())
        {

            // Acts once the level reports finished and x velocity is under 0.1, which includes
            // rolling backwards, unless the level has failed.
            if (body.velocity.x < 0.1f && !CakeFactory.bLevelFail)
            {
                isControllable = false;

                // The dance plays only if the finish was not reached through the barrel trigger.
                if (!RiderTrigger.bFinishBarrel)
               {
                    tGrimRider.animation.Stop();
                    tGrimRider.animation.Play("Dance1");
                }
                

                if (CakeFactory.bBonus)
                {
                    cakeFactory.ActivatePopup(6);
                    cakeFactory.IncrementCurrentScore(1000);
                    cakeFactory.IncrementCurrentMoney(200);
                }

                cakeFactory.CheckStarConditions();

                GameObject.FindGameObjectWithTag("GameController").GetComponent<TouchZone>().DisplayLevelComplete();
                soundControl.otherSounds[2].volume = SoundControl.fSoundLevel;
                GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundControl>().Play_OtherSounds(2);
                soundControl.Stop_BikeSounds(1);
                soundControl.Stop_BikeSounds(4);
                soundControl.Stop_BikeSounds(3);
            }
        }
        else if (!cakeFactory.GetFinishStatus() && !crashed && !isControllable && !tGrimRider.animation.isPlaying)
        {
            // Idle covers the locked time before the first accelerate, whenever no clip is
            // playing.
            tGrimRider.animation.Play("Idle");
        }

        /********** We need to know what keys the user is pressing. **********/
        if (isControllable)
        {
            if (!bStuntOn && isControllable)
            {
                // C, X and Z or the touch flags start one of three stunts. All three touch flags
                // are cleared so a held touch does not start another.
                if (Input.GetKeyDown(KeyCode.C) || touchZone.bStunt1)
                {
                    bStuntOn = true;
                    StartCoroutine(StuntAnimation("ChristIn", "ChristOut", 1));
                    
                    touchZone.bStunt3 = touchZone.bStunt2 = touchZone.bStunt1 = false;
                }
                else if (Input.GetKeyDown(KeyCode.X) || touchZone.bStunt2)
                {
                    bStuntOn = true;
                    StartCoroutine(StuntAnimation("SupermanIn", "SupermanOut", 2));

                    touchZone.bStunt3 = touchZone.bStunt2 = touchZone.bStunt1 = false;
                }
                else if (Input.GetKeyDown(KeyCode.Z) || touchZone.bStunt3)
                {
                    bStuntOn = true;
                    StartCoroutine(StuntAnimation("SideKickIn", "SideKickOut", 3));

                    touchZone.bStunt3 = touchZone.bStunt2 = touchZone.bStunt1 = false;
                }
            }
            if (Input.GetKey(KeyCode.RightArrow) || touchZone.bFlipFront)          // if the user is pressing the right arrow key,
            {                                       // lean right
                right = true;
            }
            else
            {
                right = false;
            }
            if (Input.GetKey(KeyCode.LeftArrow) || touchZone.bFlipBack)          // if the user is pressing the left arrow key,
            {										// lean left
                left = true;
            }
            else
            {
                left = false;
            }
            if (Input.GetKey(KeyCode.UpArrow) || touchZone.bAccelerate)				// if the user is pressing the up arrow key,
            {										// accelerate
                accelerate = true;
            }
            else
            {
                accelerate = false;
            }
            if (Input.GetKey(KeyCode.DownArrow) || touchZone.bBrake)              // if the user is pressing the down arrow key,
            {										// brake
                brake = true;
            }
            else
            {
                brake = false;
            }
            
        }
        else if (isReady && !cakeFactory.GetFinishStatus() && (Input.GetKey(KeyCode.UpArrow) || touchZone.bAccelerate))
        {
            // The first accelerate after isReady unlocks the bike, sets the initial camera and
            // clears the level-start flags; clearing isReady makes this run once.
            isControllable = true;
            tCameraTarget.GetComponent<CameraTarget>().SetInitialCamera();
            CameraLust.bReady = false;
            isReady = false;
            CameraLust.levelStart = false;
        }
        

        if (isControllable)
        {
            // eulerAngles.z is reported in 0..360, so a roll of -145 reads as 215 and falls inside
            // this arming window.
            if (body.rotation.eulerAngles.z > 210 && body.rotation.eulerAngles.z < 220)
            {
                flip = true;
            }
        }

        if (isControllable)
        {
            // Popups 0 and 1 tell apart which end of the range the roll reached after arming.
            if (body.rotation.eulerAngles.z > 320 && flip)
            {
                flip = false;
                cakeFactory.IncrementCurrentScore(100);
                cakeFactory.ActivatePopup(0);
            }
        }

        if (isControllable)
        {
            if (body.rotation.eulerAngles.z < 30 && flip)
            {
                flip = false;
                cakeFactory.IncrementCurrentScore(100);
                cakeFactory.ActivatePopup(1);
            }
        }

        // Paused during a stunt so the stunt clips are not overridden.
        if (!bStuntOn)
        {
            if (left)
            {
                if (!bLeftAnimated)
                {
                    tGrimRider.animation.Play("BackFlipIn");
                    bLeftAnimated = true;
                }
            }
            else if (bLeftAnimated)
            {
                tGrimRider.animation.Play("BackFlipOut");
                bLeftAnimated = false;
            }

            if (right)
            {
                if (!bRightAnimated)
                {
                    tGrimRider.animation.Play("FrontFlipIn");
                    bRightAnimated = true;
                }
            }
            else if (bRightAnimated)
            {
                tGrimRider.animation.Play("FrontFlipOut");
                bRightAnimated = false;
            }

            /********** Let's figure out how fast the engine is making the wheels turn. We use that to calculate the pitch of the engine sound. **********/
            if (accelerate)
            {
                // Pitch rises with squared wheel spin. At the 60 rad/s cap: 3600/60 = 60, times
                // deltaTime 0.016 ≈ 0.96, plus 0.8 = 1.76, which clamps to 1.1. At rest the result
                // clamps up to 0.95.
                pitch = rearWheel.rigidbody.angularVelocity.sqrMagnitude / speed;
                pitch *= Time.deltaTime;
                pitch = Mathf.Clamp(pitch + 0.8f, 0.95f, 1.1f); //maximum pitch 
            }
            else
            {
                // Decays one unit per second, held within 0.95..1.1.
                pitch = Mathf.Clamp(pitch - Time.deltaTime, 0.95f, 1.1f); 
            }
        }

        /********** If we crashed, then let the rider go ragdoll **********/
        if (crash && !crashed)
        {
            // A crash while the barrel is homing is recorded, so the barrel is kept below.
            if (killPlayer)
            {
                killedPlayer = true;
            }
            // The camera switches to following the ragdoll's hips.
            Camera.main.GetComponent<SmoothFollow>().target = hips.transform;

            soundControl.otherSounds[1].volume = SoundControl.fSoundLevel;
            soundControl.Play_OtherSounds(1);
            // << Animation >>
            tGrimRider.animation.Stop();


            // << Physics >>
            hips.isKinematic = head.isKinematic = spine.isKinematic = false;
            leftUpLeg.isKinematic = leftFoot.isKinematic = leftLeg.isKinematic = false;
            rightUpLeg.isKinematic = rightFoot.isKinematic = rightLeg.isKinematic = false;
            leftArm.isKinematic = leftHand.isKinematic = leftForeArm.isKinematic = false;
            rightArm.isKinematic = rightHand.isKinematic = rightForeArm.isKinematic = false;

            // << Colliders >>
            hips.collider.isTrigger = true;
            // The limb colliders listed become solid for the ragdoll, while hips becomes a
            // trigger; feet and hands are not changed here.
            rightForeArm.collider.isTrigger = rightArm.collider.isTrigger = leftForeArm.collider.isTrigger = leftArm.collider.isTrigger = rightLeg.collider.isTrigger = rightUpLeg.collider.isTrigger = leftLeg.collider.isTrigger = leftUpLeg.collider.isTrigger = head.collider.isTrigger = spine.collider.isTrigger = false;

            // Hips inherits five times the bike's velocity and spin, so the rider is flung rather
            // than dropped in place.
            hips.velocity = body.rigidbody.velocity * 5; 
            hips.angularVelocity = body.rigidbody.angularVelocity * 5;

            // << Freeze-Unfreeze Objects >>
            hips.rigidbody.constraints = RigidbodyConstraints.None;
            body.constraints = RigidbodyConstraints.None;
            frontFork.rigidbody.constraints = RigidbodyConstraints.None;
            frontWheel.rigidbody.constraints = RigidbodyConstraints.None;
            rearFork.rigidbody.constraints = RigidbodyConstraints.None;
            rearWheel.rigidbody.constraints = RigidbodyConstraints.None;


            // << Booleans >>
            tGrimRider.parent = tGrimRider.parent.parent;
            // Clearing isControllable stops input and FixedUpdate; setting crashed keeps this
            // block from running again.
            isControllable = false;
            crashed = true;

            if (!RiderTrigger.bFinishBarrel  && !CakeFactory.bLevelComplete)
            {
                GameObject.FindGameObjectWithTag("GameController").GetComponent<TouchZone>().DisplayLevelFailed();
            }


            if (!BreakBike.bBarrelExplode)
            {
                // The explosion origin is one unit below the body, unless the barrel explosion
                // flag is already set.
                BreakBike.explosionPosition = body.position - new Vector3(0, 1f, 0);
            }
            body.GetComponent<BreakBike>().ExplodeBike();
            exhaust.SetActive(false);

            soundControl.Stop_BikeSounds(2);
            soundControl.Stop_BikeSounds(4);
            soundControl.Stop_BikeSounds(1);

            // The barrel is destroyed if it did not cause this crash and it still has a rigidbody.
            if (!killedPlayer && barrel.rigidbody)
            {
                Destroy(barrel);
            }
        }

        // Runs every frame after the branches above: pitch falls 2 per second within 0.5..1.8.
        // During acceleration it therefore ends slightly under the earlier value, e.g. 1.1 -
        // 2*0.016 = 1.068.
        pitch = Mathf.Clamp(pitch - Time.deltaTime * 2, 0.5f, 1.8f);
        audioSource.pitch = pitch;

        // A stunt still running when the last raycast saw ground ends in a crash.
        if (bStuntOn && !inAir)
        {
            bStuntOn = false;
            crash = true;
        }
        // Losing control cancels any running stunt and clears the touch stunt flags.
        if (bStuntOn && !isControllable)
        {
            bStuntOn = false;
            touchZone.bStunt3 = touchZone.bStunt2 = touchZone.bStunt1 = false;
        }

        // The standstill window is ±0.5 in x; the timer keeps its progress between stops and is
        // never reset here.
        if (body.velocity.x >= -0.5f && body.velocity.x <= 0.5f && isControllable)
        {
            killTimer -= Time.deltaTime;
        }

        if (killPlayer && !crashed && !killedPlayer)
        {
            // Homes the barrel onto the bike at up to one unit per frame.
            barrel.transform.position = Vector3.MoveTowards(barrel.transform.position, body.transform.position, 1);
        }
        else if (killTimer <= 0 && !killPlayer && !killedPlayer)
        {
            // The barrel appears 70 units ahead in x and 50 above the bike before homing starts.
            barrel.transform.position = body.transform.position + new Vector3(70, 50, 0);
            killPlayer = true;
        }
    }
    
    //FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        if (isControllable)
        {
            smooth = Mathf.Clamp(Time.deltaTime * body.velocity.sqrMagnitude * 2, 0.3f, 1);

            if (accelerate)
            {
                /********** If the user is accelerating, then the bike should "rev up" and lose its brakes **********/
                rearWheel.rigidbody.drag = 0;
                // Accelerating removes drag, frees rotation and adds a z torque impulse of
                // -speed*deltaTime, e.g. -60*0.02 = -1.2 per step.
                rearWheel.rigidbody.freezeRotation = false;
                rearWheel.rigidbody.AddTorque(new Vector3(0, 0, -speed) * Time.deltaTime, ForceMode.Impulse);
                soundControl.Play_BikeMove();
                soundControl.Stop_BikeSounds(0);
                soundControl.Stop_BikeSounds(1);
            }
            else
            {
                soundControl.Play_BikeLeave();
            }

            if (brake)
            {
                // Braking locks the wheel and adds drag 10 only when grounded, so mid-air braking
                // just stops the spin.
                rearWheel.rigidbody.freezeRotation = true;
                if (!inAir)
                {
                    rearWheel.rigidbody.drag = 10;
                }
                DustEmitter.emitDust = true;
                tailLight.GetComponent("Halo").GetType().GetProperty("enabled").SetValue(tailLight.GetComponent("Halo"), true, null);
                
                /********** Screeching the tires only makes sense if we're moving. Why bother idling to a stop?? **********/
                if (!inAir)
                {
                    // The screech plays only on the ground while moving forward faster than 0.1 in
                    // x.
                    if (body.velocity.x > 0.1f)
                    {
                        soundControl.Play_BikeSounds(3);
                    }
                }
            }
            else
            {   
                rearWheel.rigidbody.freezeRotation = false;
                // Coasting on the ground adds drag 3 to slow the wheel; accelerating or airborne
                // keeps drag at 0.
                if (!accelerate && !inAir)
                {
                    rearWheel.rigidbody.drag = 3;
                }
                else
                {
                    rearWheel.rigidbody.drag = 0;
                }
                DustEmitter.emitDust = false;
                tailLight.GetComponent("Halo").GetType().GetProperty("enabled").SetValue(tailLight.GetComponent("Halo"), false, null);
                

                /********** If you aren't hitting the brakes to bring the bike to a halt, you shouldn't be making the tire screeching noise **********/
                soundControl.Stop_BikeSounds(3);
            }


            if (left)
            {
                if (!inAir)
                {
                    body.AddTorque(new Vector3(0, 0, 1 * groundedWeightFactor * 100) * Time.deltaTime);
                    // Lift is applied 0.5 below the front wheel. It equals |acceleration.y| *
                    // wheelieStrength * sqrSpeed / 100; at 10 m/s with wheelieStrength 15 and tilt
                    // 1 that gives 15, and with no tilt it is zero.
                    body.AddForceAtPosition(body.transform.up * Mathf.Abs(Input.acceleration.y) * wheelieStrength * body.velocity.sqrMagnitude / 100, new Vector3(frontWheel.position.x, frontWheel.position.y - 0.5f, body.transform.position.z));
                }
                else
                {
                    body.AddTorque(new Vector3(0, 0, 1 * inAirRotationSpeed * 100) * Time.deltaTime);
                }
            }
            else if (right)
            {
                if (!inAir)
                {
                    // Leaning right applies the same torque with the opposite sign.
                    body.AddTorque(new Vector3(0, 0, 1 * -groundedWeightFactor * 100) * Time.deltaTime);
                }
                else
                {
                    body.AddTorque(new Vector3(0, 0, 1 * -inAirRotationSpeed * 100) * Time.deltaTime);
                }
            }
            // The ray runs down the body's local axis for the wheel's half-height plus 0.2, so
            // only near-contact counts as grounded.
            if (Physics.Raycast(rearWheel.position, -1 * body.transform.up, out hit, rearWheel.collider.bounds.extents.y + 0.2f)) //We need to see if the bike is in the air by seeing if it is on the ground.
            {
                if (hit.collider.tag == "Ground")
                {
                    onGround = true;
                }
                else
                {
                    onGround = false;
                }
                // Colliders with these tags do not count as ground for inAir, while any other tag
                // does.
                if (hit.collider.tag != "Star" && hit.collider.tag != "CameraChange" && hit.collider.tag != "DustArea" && hit.collider.tag != "Ladder")
                {
                    inAir = false;
                }
                else
                {
                    inAir = true;
                }
            }
            else
            {
                onGround = false;
                inAir = true;
            }
        }
    }
    
    /// <summary>
    /// Plays the In clip and waits half its real length. It then eases timeScale down below 0.4,
    /// holds slow motion, and eases back up before restoring 1. Next it waits out the In clip plus
    /// a delay, plays the Out clip, and after that pays score and money. A crash at any wait exits
    /// early without reward, and exits from the slow-motion loops also restore timeScale.
    /// </summary>
    IEnumerator StuntAnimation(string stuntIn, string stuntOut, int stuntNum)
    {
        // << Play Animation >>
        tGrimRider.animation.Play(stuntIn);
        // Clip length divided by playback speed gives real duration, e.g. a 3 s clip at 1.5 lasts
        // 2 s.
        float fInLength = tGrimRider.animation[stuntIn].length;
        switch(stuntNum)
        {
            case 1:
                fInLength /= 1.0f;
                break;
            case 2:
                fInLength /= 1.5f;
                break;
            case 3:
                fInLength /= 2f;
                break;
        }

        // << Wait For Half Of The Entrance Animation >>
        float fTimer = 0f;
        while (fTimer < fInLength/2)
        {
            fTimer += Time.deltaTime;

            if (crashed)
            {
                yield break;
            }
            yield return null;
        }
        // << Slow Down >>
        while (Time.timeScale > 0.4f)
        {
            // Each frame moves timeScale 7% toward 0.25 until it drops below 0.4; deltaTime
            // shrinks with it.
            Time.timeScale = Mathf.Lerp(Time.timeScale, 0.25f, 0.07f);

            fTimer += Time.deltaTime;

            if (crashed)
            {
                // The stored default time scale is also reset.
                Time.timeScale = CakeFactory.fDefaultTimeScale = 1f;
                yield break;
            }

            yield return null;
        }
       
        // << Hold Slow Motion >>
        float fSlowMoTime = 0.1f;
        float delay = 0.0f;

        switch(stuntNum)
        {
            case 1:
                fSlowMoTime = 0.25f;
                delay = 0.2f;
                break;
            case 2:
                fSlowMoTime = 0.1f;
                delay = 0.1f;
                break;
            case 3:
                fSlowMoTime = 0.0f;
                delay = 0.0f;
                break;
        }

        // deltaTime is scaled by timeScale, so this hold lasts longer in real time than its
        // nominal value.
        while (fSlowMoTime > 0)
        {
            fTimer += Time.deltaTime;
            fSlowMoTime -= Time.deltaTime;

            if (crashed)
            {
                Time.timeScale = 1f;
                yield break;
            }

            yield return null;
        }
        //Speed up time
        while (Time.timeScale < 0.8f && fTimer <= fInLength)
        {
            // Eases toward 0.85 until it reaches 0.8 or the In clip's time has been used up.
            Time.timeScale = Mathf.Lerp(Time.timeScale, 0.85f, 0.1f);
            fTimer += Time.deltaTime;
            if (crashed)
            {
                Time.timeScale = 1;
                yield break;
            }
            yield return null;
        }

        Time.timeScale = 1;
        // Waits out the rest of the In clip plus the delay, e.g. 2 - 1.7 + 0.2 = 0.5 s.
        yield return new WaitForSeconds(fInLength - fTimer + delay);

        // << Play Exit Animation >>
        tGrimRider.animation.Play(stuntOut);
        
        // << Cleanup >>
        fTimer = 0;
        // These divisors must match the Out speeds set in Start.
        float fOutLength = tGrimRider.animation[stuntOut].length;

        switch (stuntNum)
        {
            case 1:
                fOutLength /= 1.5f;
                break;
            case 2:
                fOutLength /= 1.8f;
                break;
            case 3:
                fOutLength /= 2f;
                break;
        }

        // << Wait For Animation To End >>
        while (fTimer < fOutLength)
        {
            fTimer += Time.deltaTime;

            if (crashed)
            {
                yield break;
            }
            yield return null;
        }
        // Reached only if the exit clip finished without a crash.
        cakeFactory.IncrementStuntCount();
        playerPrefsData.IncrementTotalStuntCount(1);

        switch (stuntNum)
        {
            // Stunt 1 pays 250 score and 800 money, stunt 2 pays 150 and 500, and stunt 3 pays 50
            // and 300.
            case 1:
                cakeFactory.ActivatePopup(2);
                cakeFactory.IncrementCurrentScore(250);
                cakeFactory.IncrementCurrentMoney(800);
                break;
            case 2:
                cakeFactory.ActivatePopup(3);
                cakeFactory.IncrementCurrentScore(150);
                cakeFactory.IncrementCurrentMoney(500);
                break;
            case 3:
                cakeFactory.ActivatePopup(4);
                cakeFactory.IncrementCurrentScore(50);
                cakeFactory.IncrementCurrentMoney(300);
                break;
        }

        // Clearing the flag here allows the next stunt and resumes the flip clips and pitch
        // updates.
        bStuntOn = false;
    }
}
