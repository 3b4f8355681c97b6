using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shakes the camera around startLocalPos: each Boop adds a random offset that starts after its delay
/// and fades out over its duration.
/// </summary>
public class CameraShake : MonoBehaviour
{
    public static CameraShake Instance { get; private set; }

    public Vector3 startLocalPos;

    List<ShakeInfo> shakes = new List<ShakeInfo>();

    void Awake()
    {
        Instance = this;
        startLocalPos = transform.localPosition;
    }

    public void Boop(float amount, float duration, float delay)
    {
        // The Shake game setting turns shaking off; before any settings are loaded the camera shakes.
        if (GameSettingsInit.settings != null && !GameSettingsInit.settings.Shake) return;
        shakes.Add(new ShakeInfo { amount = amount, duration = duration, startTime = Time.time + delay });
    }

    void Update()
    {
        float strength = 0f;
        for (int i = shakes.Count - 1; i >= 0; i--)
        {
            float elapsed = Time.time - shakes[i].startTime;
            if (elapsed >= shakes[i].duration)
            {
                shakes.RemoveAt(i);
            }
            else if (elapsed >= 0f)
            {
                strength += shakes[i].amount * (1f - elapsed / shakes[i].duration);
            }
        }
        transform.localPosition = startLocalPos + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0f) * strength;
    }
}
