/*
 * Moves a camera rig toward a target transform every frame. Awake caches the child camera, the
 * music's AudioEvents if one exists, and the starting pose. While the game is playing, Update
 * picks a z depth. That depth comes from the "CameraZoom" audio curve when one is enabled;
 * otherwise it is derived from the target's speed. UpdatePosition then eases x/y toward the
 * target, eases CameraShake's base offset toward either relativeCameraPos or zero, and blends the
 * rig's rotation toward the target's. OnReset puts the pose, zoom and smoothness back to their
 * starting values.
 */
using UnityEngine;

public class CameraSmoothFollow : Resettable
{
    // The target we are following
    public Transform followTransform;
    public CameraShake cameraShake;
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
    private float origZMultiply;
    private AudioEvents audioEvents;
    private float currentSmoothness;

    private float zCurve;

    private Quaternion prevQ = Quaternion.identity;


    void Awake()
    {
        cam = GetComponentInChildren<Camera>();
        musicSource = FindObjectOfType<MusicSource>();
        if (musicSource != null)
        {
            audioEvents = musicSource.GetComponent<AudioEvents>();
        }
        // The rig is moved directly under the scene root, so it follows the target by code and not
        // through the hierarchy.
        transform.parent = transform.root;

        relativeCameraPos = cam.transform.localPosition;
        originalPos = transform.position;
        originalRot = transform.rotation;

        origZMultiply = zMultiply;
        // Captured so that OnReset can undo any runtime changes to smoothness.
        originalSmoothness = smoothness;
    }

    /// <summary>
    /// Editor callback that runs when the component is added or reset; it fills in the player
    /// object as the target if none is set.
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


        // Faster targets push the camera further back. At speed 10 with sensitivity 0.5, the
        // offset is -0.5, which the clamp raises to -4.5. At speed 20 it is -5.5. At speed 30 it
        // is -10.5, which the clamp lowers to -8.
        var zOffset = -followTransform.GetComponent<Rigidbody2D>().velocity.magnitude * velocityZoomSensitivity + 4.5f;

        var clampedZOffset = Mathf.Clamp(zOffset, -8.0f, -4.5f);

        // The camera's sideways offset follows the rig's depth; for example, a local z of -9 gives
        // x = 5.
        relativeCameraPos.x = transform.localPosition.z / -1.8f;


        // Outside the Playing state, zCurve keeps its last value and the depth stays where it is.
        if (Game.state == Game.State.Playing)
        {

            if (audioEvents == null || !audioEvents.enabled)
                zCurve = Mathf.Lerp(transform.position.z, clampedZOffset * zMultiply, Time.deltaTime * zSmoothness);
            else
            {
                // The audio path eases from the previous zCurve rather than from the current
                // position, so it tracks the music curve smoothly.
                zCurve = Mathf.Lerp(zCurve, audioEvents.GetCurrentValue("CameraZoom") * zMultiply, Time.deltaTime * zSmoothness);
            }
        }

        UpdatePosition();

    }



    void UpdatePosition()
    {

        Vector2 posNoZ = new Vector2(followTransform.position.x, followTransform.position.y);

        if (followMode == CameraFollowMode.DETACHED)
        {
            CameraShake.Instance.startLocalPos = Vector3.Lerp(CameraShake.Instance.startLocalPos, Vector3.zero, Time.deltaTime * currentSmoothness);
        }
        else
        {
            CameraShake.Instance.startLocalPos = Vector3.Lerp(CameraShake.Instance.startLocalPos, relativeCameraPos, Time.deltaTime * currentSmoothness);
        }

        // The blend factor is the fraction of the remaining gap closed each frame; at 60 fps with
        // smoothness 12, that is 0.2.
        Vector2 xy = Vector2.Lerp(new Vector2(transform.position.x, transform.position.y), posNoZ, Time.deltaTime * currentSmoothness);

        Vector3 v = new Vector3(xy.x, xy.y, zCurve);


        Quaternion rot = followTransform.rotation;
        
        // A target rotation with a positive y component is not followed. Its x, z and w are taken
        // from the camera's previous rotation and its y is zeroed.
        if (rot.y > 0.0f)
        {
            rot.x = prevQ.x;
            rot.y = 0;
            rot.z = prevQ.z;
            rot.w = prevQ.w;
            prevQ = rot;
        }


        transform.position = v;
        transform.rotation = Quaternion.Lerp(transform.rotation, rot, Time.deltaTime * (vSensitivity));

        // Storing the camera's applied rotation means the next substitution at the rot.y check
        // uses what the camera actually showed.
        prevQ = transform.rotation;
    }

    public override void OnReset()
    {
        followMode = CameraFollowMode.PARENTED;
        transform.position = originalPos;
        transform.rotation = originalRot;
        // zCurve is reset along with the position, so the next zoom lerp starts from the original
        // depth.
        zCurve = originalPos.z;
        zMultiply = origZMultiply;
        cam.transform.localPosition = relativeCameraPos;
        smoothness = originalSmoothness;
       
    }
}
