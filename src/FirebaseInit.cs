/*
 * Declares a static Instance property that only this class can set.
 */
using UnityEngine;

public class FirebaseInit : MonoBehaviour
{
    public static FirebaseInit Instance { get; private set; }
}
