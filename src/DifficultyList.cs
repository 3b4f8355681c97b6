/*
 * Shows as many of the list objects as the chosen level's difficulty and hides the rest; with
 * difficulty 3 and five objects, the first three are active.
 */
using UnityEngine;
using TMPro;

public class DifficultyList : MonoBehaviour
{
  public GameObject[] list;

  public void UpdateCurrentIdx(int idx)
  {
    for (int i = 0; i < list.Length; ++i)
    {
      if (i < DataProvider.Instance.levelDb.levels[idx].difficulty)
      {
        list[i].SetActive(true);
      }
      else
      {
        list[i].SetActive(false);
      }
    }
  }
}
