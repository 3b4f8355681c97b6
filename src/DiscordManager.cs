/*
 * Provides a static Instance accessor over a private static field and no other behavior.
 */
using UnityEngine;

public class DiscordManager : MonoBehaviour {

    static DiscordManager _instance;
    //Accessors
    public static DiscordManager Instance { get { return _instance; } }

}
