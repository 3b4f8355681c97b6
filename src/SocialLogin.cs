/*
 * Holds a static initialised flag and a static login event that carries LoggedInEventArgs; Login
 * has an empty body.
 */
using UnityEngine;
using System;
using Assets.Scripts.Misc;

public class SocialLogin : MonoBehaviour
{
    public static bool isInited;

    public static event EventHandler<LoggedInEventArgs> OnLogin;

    public static void Login(bool online = false)
    {
    }
}
