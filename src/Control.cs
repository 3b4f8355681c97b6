/*
 * Moves a steered Rigidbody2D through a level in time with the music. FixedUpdate advances a song
 * clock, keeps the music within a few hundredths of a second of it, and samples a Speed value.
 * Update reads the steering button, tracks a tap-driven multiplier that feeds the score, and calls
 * SteerUpdate, which integrates vertical velocity before applying velocity and heading. A target
 * set through MoveToTarget bypasses all of this and glides the body to it. OnReset restores the
 * start state.
 */
using System.Collections.Generic;
using UnityEngine;
using Rewired;

[RequireComponent(typeof(Rigidbody2D))]
public class Control : Resettable
{
	public float hSpeed = 4f;
    public float vSensitivity = 6f;
    public float speedScale = 20f;
    public float ctrlSpeedScale = 5f;

    float multiplier_trigger_time = 0.7f;
    
    AudioEvents audioEvents;
    public ParticleSystem particles;
    public ScoreManager scoreManager;
    public SetOdiumParts odiumPartsSetter;
    public Animator animator;

    float speedVal;
    Rigidbody2D rigidbody2d;
    bool isSteering;
    /// <summary>
    /// Kept between 1 and 5: each tap removes 1 and each second adds 1 back, so climbing from 1 to
    /// 5 takes 4 seconds without tapping.
    /// </summary>
    float multiplier;
    float multiplier_current_time;
    float timeSmoothExit;
    /// <summary>
    /// A tap counts here only if the multiplier is still 4 or more after losing 1, which, with the
    /// cap at 5, means it was exactly 5.
    /// </summary>
    int efficientTaps;
    int totalTaps;
    float nextVelocityVal;

    public List<ExternalForce> externalForces = new List<ExternalForce>();
    float currentSlope;
    public float totalForces;
    public int waterForces;
    List<string> collectedValues;
    /// <summary>
    /// Seconds spent with the multiplier at 4 or above, reported as the chargetime stat and cleared
    /// when it drops below 4 or a target is taken.
    /// </summary>
    float chargedTime;
    [HideInInspector]
    public float vVelocity;
    float lastFixedTime;
    float lastTime;
    bool resetSound;
    Transform target;
    bool lastStateOnRecord;
    Vector3 startPosition;
    Vector2 velocity;

    public float EfficientTaps { get { return efficientTaps; } }
    public float TotalTaps { get { return totalTaps; } }
    public float Multiplier { get { return multiplier; } }
    public float LastFixedTime { get { return lastFixedTime; } }
    public float LastTime { get { return lastTime; } }

    private void Awake()
    {
        // The component starts disabled, so Update and FixedUpdate do not run until a caller such
        // as SetPause(false) enables it.
        enabled = false;
        rigidbody2d = GetComponent<Rigidbody2D>();
        currentSlope = 0f;
        multiplier = 1f;
        totalTaps = 0;
        efficientTaps = 0;
        vVelocity = 0;
        totalForces = 0f;      
        animator.speed = 1f;
        speedVal = 0f;     
        transform.right = Vector2.right;
        SmoothPortalExit(true);
    }

    private void Start()
    {
    }

    private void Reset()
	{
        if (!animator) animator = GetComponent<Animator>();
    }

    private void OnEnable()
    {
        lastFixedTime = OdiumBase.Instance.checkpointTime;
        vVelocity = 0;
        resetSound = true;
    }

    /// <summary>
    /// Makes vertical sensitivity fade in from zero over the next second of audio time (see
    /// SteerUpdate) and drops any vertical speed.
    /// </summary>
    public void SmoothPortalExit(bool checkpoint = true)
    {
        if (checkpoint) timeSmoothExit = this.lastFixedTime;
        else timeSmoothExit = this.lastFixedTime;
        vVelocity = 0f;
    }

    /// <summary>
    /// Pausing also runs OnReset, clearing taps, multiplier and forces. Unpausing applies one
    /// SteerUpdate at once rather than waiting for the next Update.
    /// </summary>
    public void SetPause(bool status)
    {
        if(status)
        {
            enabled = false;
            this.rigidbody2d.velocity = Vector2.zero;
            OnReset();
        }
        else
        {
            enabled = true;
            SteerUpdate();
        }
    }

    public void SetTime(float time)
    {
        this.lastFixedTime = time;
        this.lastTime = time;
        MusicSource.Instance.audioSource.time = time;
    }
    /// <summary>
    /// totalForces is a running sum that SteerUpdate adds to vertical velocity every second, so a
    /// force only cancels when removed with the same value; waterForces counts water-type forces.
    /// </summary>
    public void AddExternalForce(ExternalForce value)
    {
        totalForces += value.value;
        this.externalForces.Add(value);
        if (value.forceType == ExternalForceType.Water) waterForces++;
    }

    public void RemoveExternalForce(ExternalForce value)
    {
        totalForces -= value.value;
        this.externalForces.Remove(value);
        if (value.forceType == ExternalForceType.Water) waterForces--;
    }

    public override void OnReset()
	{
        target = null;
        enabled = false;
        currentSlope = 0f;
        multiplier = 1f;
        multiplier_current_time = 0f;
        totalTaps = 0;
        efficientTaps = 0;
        vVelocity = 0;
        animator.speed = 1f;
        speedVal = 0f;
        isSteering = false;
        ctrlSpeedScale = Mathf.Abs(ctrlSpeedScale);
        lastFixedTime = OdiumBase.Instance.checkpointTime;
        this.externalForces.Clear();
        totalForces = 0;
        waterForces = 0;
        Physics2D.gravity = new Vector2(0, -Mathf.Abs(Physics2D.gravity.y));
        transform.right = Vector2.right;
        if (this.rigidbody2d.bodyType == RigidbodyType2D.Dynamic)
        {
            this.rigidbody2d.velocity = Vector2.zero;
        }

        SmoothPortalExit(true);
        collectedValues = new List<string>();
    }

    /// <summary>
    /// Returns the estimated seconds to reach the target's x at the current horizontal speed, e.g.
    /// 10 units ahead at 5 units/s gives 2. With zero horizontal speed, float division gives
    /// infinity or NaN.
    /// </summary>
    public float MoveToTarget(Transform target)
    {
        if(chargedTime > 0)
        {
            UnifiedCloud.SetStat("chargetime", chargedTime, "overcharged");
            chargedTime = 0;
        }
        this.target = target;
        return (target.position.x - transform.position.x) / velocity.x;
    }
    /// <summary>
    /// Once the body reaches or passes the target's x, it snaps there and stops. Otherwise it
    /// speeds up as it nears: dist is a tenth of the x gap, clamped to 0..1. A gap of 10 or more
    /// gives speed 3, a gap of 5 gives 11.5, and a gap near 0 gives 20.
    /// </summary>
    void TargetMovement ()
    {
        if (target.position.x <= this.transform.position.x) {
            velocity = Vector2.zero;
            this.transform.position = target.position;
        } else {

            velocity.y = Mathf.Lerp(velocity.y, target.position.y - this.transform.position.y, Time.deltaTime * velocity.x);
            float dist = (target.position.x - transform.position.x) * 0.1f;
            velocity.x = Mathf.Lerp(3, 20, 1 - Mathf.Clamp01(dist));
        }

        rigidbody2d.velocity = velocity;
        // Rotation is skipped for near-zero velocity, where LookRotation has no usable direction;
        // otherwise the body's angle follows its velocity.
        if (velocity.magnitude > 0.1f) {
            var lookRotation = Quaternion.LookRotation(velocity, Vector3.right);
            rigidbody2d.MoveRotation(-lookRotation.eulerAngles.x);
        }

    }
    private void Update()
    {

        if (target != null)
        {
            TargetMovement();
            return;
        }
        else {
            if (Game.state != Game.State.Playing) {
                return;
            }

            //steering
            isSteering = ReInput.players.GetPlayer(0).GetButton(4);
            bool changeState = !lastStateOnRecord && isSteering;
            lastStateOnRecord = isSteering;
            for(int i = 0; i < odiumPartsSetter.animators.Count; i++)
            {
                odiumPartsSetter.animators[i].SetBool("isSteering", isSteering);
            }

            if (changeState)
            {
                totalTaps++;
                multiplier--;
                if (multiplier >= 4)
                    efficientTaps++;
                multiplier_current_time = 0f;
            }
            multiplier += Time.deltaTime;
            multiplier = Mathf.Clamp(multiplier, 1, 5);

            multiplier_current_time += Time.deltaTime;
            if (multiplier < 4)
            {
                if(chargedTime > 0) UnifiedCloud.SetStat("chargetime", chargedTime, "overcharged");
                chargedTime = 0;
            }
            if (multiplier >= 4)
            {
                chargedTime += Time.deltaTime;
            }

            // Score rises 100 points per second times the multiplier capped at 4, e.g. multiplier
            // 2.5 over a 0.02 s frame adds 5.
            if (Game.state != Game.State.Paused) ScoreManager.Instance.Score += Mathf.Clamp(multiplier, 1f, 4f) * Time.deltaTime * 100f;


            SteerUpdate();

            lastTime += Time.deltaTime;
        }
    }

    private void FixedUpdate()
    {
        if (target == null) {
            if (resetSound) {
                MusicSource.Instance.audioSource.time = OdiumBase.Instance.checkpointTime;
                MusicSource.Instance.audioSource.Play();
                resetSound = false;
            }

            // Gaps over 0.07 s are closed by bending pitch toward 1 plus half the gap, clamped to
            // 0.1..2.9, e.g. the clock 0.2 s ahead aims at pitch 1.1. Gaps between 0.04 and 0.07 s
            // are closed by seeking the audio and restoring pitch 1. Smaller gaps are left alone.
            if (Mathf.Abs(this.LastFixedTime - MusicSource.Instance.audioSource.time) > 0.07f) {
                MusicSource.Instance.audioSource.pitch = Mathf.Lerp(MusicSource.Instance.audioSource.pitch, 1 + Mathf.Clamp((this.LastFixedTime - MusicSource.Instance.audioSource.time) * 0.5f, -0.9f, 1.9f), Time.deltaTime * 10);
            } else if (Mathf.Abs(this.LastFixedTime - MusicSource.Instance.audioSource.time) > 0.04) {
                MusicSource.Instance.audioSource.time = this.LastFixedTime;
                MusicSource.Instance.audioSource.pitch = 1f;
            }

            if (MusicSource.Instance.events != null && target == null) {
                lastFixedTime += Time.deltaTime;
                lastTime = lastFixedTime;
                this.nextVelocityVal = MusicSource.Instance.events.GetValueAtTime("Speed", lastFixedTime);
            } else {
                // Without events the speed value falls back to 0.2, which with the default
                // speedScale of 20 gives 4 units per second.
                nextVelocityVal = 0.2f;
            }
        }
    }
    /// <summary>
    /// Velocity and heading are applied only when horizontal speed is positive; otherwise the body
    /// keeps its previous velocity.
    /// </summary>
    void UpdateVelocityValue() {
        hSpeed = nextVelocityVal * speedScale;
        if (hSpeed > 0) {
            velocity = new Vector2(hSpeed, vVelocity + currentSlope);
            var lookRotation = Quaternion.LookRotation(velocity, Vector3.right);
            rigidbody2d.MoveRotation(-lookRotation.eulerAngles.x);
            rigidbody2d.velocity = velocity;
        }
    }
    void SteerUpdate()
    {
        if (target != null) {
            TargetMovement();
            return;
        }
        hSpeed = nextVelocityVal * speedScale;

        //vertical motion
        if (MusicSource.Instance.events) {
            // Sensitivity fades in linearly over the first second of audio time past
            // timeSmoothExit, e.g. half strength 0.5 s after it.
            vSensitivity = Mathf.Lerp(0, MusicSource.Instance.events.GetCurrentValue("ControlSpeed") * ctrlSpeedScale, Mathf.Clamp01(MusicSource.Instance.audioSource.time - this.timeSmoothExit));
        } else {
            vSensitivity = this.ctrlSpeedScale;
        }

        if (isSteering)
        {
            vVelocity += vSensitivity * Time.deltaTime;
        }
        else
        {
            vVelocity -= vSensitivity * Time.deltaTime;
        }

        float targetSlope = 0;
        if (LevelRail.Instance)
        {
            targetSlope = LevelRail.Instance.GetSlope(rigidbody2d.position);
        }
        this.currentSlope = Mathf.Lerp(currentSlope, targetSlope, Time.deltaTime);
        vVelocity += totalForces * Time.deltaTime;
        UpdateVelocityValue();
	}
}
