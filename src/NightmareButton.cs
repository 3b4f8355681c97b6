/*
 * Hides this object at Start when nightmares are not unlocked in the save; the check does not run
 * again later.
 */
using UnityEngine;

public class NightmareButton : MonoBehaviour
{
  void Start() {
    if (!DataProvider.Instance.playerDb.saveGame.NightmaresUnlocked)
    {
      gameObject.SetActive(false);
    }
  }
}
