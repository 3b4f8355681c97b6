/*
 * Requests a camera shake boop every time this is enabled.
 */
using UnityEngine;

public class ShakeOnEnable : MonoBehaviour {

    public float boopDuration;
    public float boopAmount;

    void OnEnable () {
        CameraShake.Instance.Boop(boopAmount,boopDuration, 0f);
    }
}
