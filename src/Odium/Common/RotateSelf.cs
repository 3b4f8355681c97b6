/*
 * Spins an object about its z axis while it is visible. In relative mode it rotates by Speed
 * degrees per second. Otherwise it sets an absolute angle of Offset + Speed × time, using the
 * player's control clock unless IgnoreTime is set.
 */
using UnityEngine;

namespace Odium.Common
{
    public class RotateSelf : Resettable
    {
        public float Speed;
        public float Offset;
        public bool IgnoreTime;
        public bool RelativeRotation;

        Transform t;
        Quaternion startRotation;

		void Awake()
        {
            // The object starts disabled; OnBecameVisible turns Update on.
            enabled = false;
            t = transform;
            startRotation = t.localRotation;
        }

		void Update()
		{
			if (RelativeRotation)
			{
				t.Rotate(Vector3.forward, Speed*Time.deltaTime);
			}
			else
			{
				// For example, with Offset 10, Speed 90 and time 2, the angle is 190° applied on
				// top of the start rotation.
				t.localRotation = startRotation * Quaternion.Euler(0f, 0f,
					Offset + Speed * (OdiumBase.Instance != null && !IgnoreTime
					? OdiumBase.Instance.control.LastTime
					: Time.time));
			}
		}

        public override void OnReset()
        {
            base.OnReset();
        }

        // Save some CPU cycles while not visible
        void OnBecameInvisible()
        {
            enabled = false;
        }

        void OnBecameVisible()
        {
            enabled = true;
        }
    }
}
