/*
 * Flips the cave's active flag whenever a Player-tagged collider enters.
 */
using UnityEngine;

public class TogleCave : Resettable {

    public CaveSystem cave;

    void OnTriggerEnter2D(Collider2D collision){
        if(collision.tag == "Player")
            cave.active = !cave.active;
    }
}
