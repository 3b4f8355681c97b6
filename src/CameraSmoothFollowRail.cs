/*
 * A camera rig variant that follows a target on a level rail. Update only computes the target
 * depth zCurve, whether or not the game is playing. FixedUpdate then moves the rig: it eases the
 * child camera's local position toward relativeCameraPos or zero, eases x/y toward the target, and
 * applies zCurve. It tilts the rig to match the rail slope under the player, not the target's
 * rotation. OnReset restores the starting pose and smoothness.
 */
using UnityEngine;

public class CameraSmoothFollowRail : Resettable
{
    // The target we are following
    public Transform followTransform;
    [HideInInspector]
    public Vector3 relativeCameraPos;
    [HideInInspector]
    public Camera cam;

    [HideInInspector]
    public Vector3 originalPos;

    [HideInInspector]
    public Quaternion originalRot;

    //speed
    public float vSensitivity = 1.0f;
    public float smoothness = 12.0f;
    private float originalSmoothness = 12.0f;
    public float deadSmoothness = 1.0f;
    public float zSmoothness = 10.0f;
    public float zMultiply;

    public float velocityZoomSensitivity = 0.5f;
    public CameraFollowMode followMode = CameraFollowMode.PARENTED;

    private MusicSource musicSource;
    private AudioEvents audioEvents;
    private float currentSmoothness;

    private float zCurve;

    private float currentSlope;

    private Quaternion prevQ = Quaternion.identity;


    void Awake()
    {
        cam = GetComponentInChildren<Camera>();
        musicSource = FindObjectOfType<MusicSource>();
        if (musicSource != null)
        {
            audioEvents = musicSource.GetComponent<AudioEvents>();
        }
        // The rig is re-parented under the scene root, so following is done only by this script.
        transform.parent = transform.root;

        relativeCameraPos = cam.transform.localPosition;
        originalPos = transform.position;
        originalRot = transform.rotation;

        originalSmoothness = smoothness;
    }

    /// <summary>
    /// Editor callback that sets the player as the default target.
    /// </summary>
    void Reset()
    {
        // Set target to local player object
        if (!followTransform)
            followTransform = FindObjectOfType<OdiumBase>().transform;
    }

    // Update is called once per frame
    void Update()
    {
        currentSmoothness = smoothness;


        // A speed of 20 with sensitivity 0.5 gives -5.5; results outside -8 to -4.5 are clamped to
        // that range.
        var zOffset = -followTransform.GetComponent<Rigidbody2D>().velocity.magnitude * velocityZoomSensitivity + 4.5f;

        var clampedZOffset = Mathf.Clamp(zOffset, -8.0f, -4.5f);

        relativeCameraPos.x = transform.localPosition.z / -1.8f;


        // Without enabled audio events, the depth eases from the rig's current z toward the
        // speed-based offset without applying zMultiply.
        if (audioEvents == null || !audioEvents.enabled)
            zCurve = Mathf.Lerp(transform.position.z, clampedZOffset, Time.fixedDeltaTime * zSmoothness);
        else
        {
            // With audio events, the "CameraZoom" curve value is scaled by zMultiply, and the
            // blend factor is plain frame time.
            zCurve = Mathf.Lerp(zCurve, audioEvents.GetCurrentValue("CameraZoom") * zMultiply, Time.deltaTime);
        }


    }

    void FixedUpdate()
    {
        Vector2 posNoZ = new Vector2(followTransform.position.x, followTransform.position.y);

        if (followMode == CameraFollowMode.DETACHED)
        {
            // DETACHED mode slides the child camera back to the rig's origin; otherwise it returns
            // to the offset captured in Awake.
            cam.transform.localPosition = Vector3.Lerp(cam.transform.localPosition, Vector3.zero, Time.deltaTime * currentSmoothness);
        }
        else
        {
            cam.transform.localPosition = Vector3.Lerp(cam.transform.localPosition, relativeCameraPos, Time.deltaTime * currentSmoothness);
        }

        Vector2 xy = Vector2.Lerp(new Vector2(transform.position.x, transform.position.y), posNoZ, Time.deltaTime * currentSmoothness);

        Vector3 v = new Vector3(xy.x, xy.y, zCurve);


        Quaternion rot = followTransform.rotation;

        if (rot.y > 0.0f)
        {
            rot.x = prevQ.x;
            rot.y = 0;
            rot.z = prevQ.z;
            rot.w = prevQ.w;
            prevQ = rot;
        }


        transform.position = v;



        float slopeNow = 0.0f;


        // With no rail instance, the slope stays 0 and the camera eases back to level.
        if (LevelRail.Instance)
        { 
            slopeNow =  LevelRail.Instance.GetSlope(OdiumBase.Instance.transform.position);
        }



        // The slope is smoothed so the tilt changes gradually rather than snapping to each new
        // rail reading.
        currentSlope = Mathf.Lerp(currentSlope, slopeNow, Time.deltaTime * 2);

        
        // The rig turns from the x axis toward this vector. A slope of 0 gives (1,0), meaning no
        // tilt; 0.5 gives (0.5,0.5), a 45° tilt; and 1 gives (0,1), a 90° tilt.
        Vector2 rotRel = new Vector2(1 - currentSlope, currentSlope);

        transform.rotation = Quaternion.FromToRotation(Vector3.right, rotRel);

        prevQ = transform.rotation;
    }

    public override void OnReset()
    {
        followMode = CameraFollowMode.PARENTED;
        transform.position = originalPos;
        transform.rotation = originalRot;
        cam.transform.localPosition = relativeCameraPos;
        smoothness = originalSmoothness;
    }
}
