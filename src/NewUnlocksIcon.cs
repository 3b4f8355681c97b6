/*
 * Shows the badge object only while the save reports new unlocks; this is checked at Start and
 * whenever Refresh is called.
 */
using UnityEngine;

public class NewUnlocksIcon : MonoBehaviour
{
  public GameObject newUnlocksIcon;

  public void Refresh()
  {
    newUnlocksIcon.SetActive(DataProvider.Instance.playerDb.saveGame.HasNewUnlocks());
  }

	// Use this for initialization
	void Start ()
  {
    Refresh();
	}
}
