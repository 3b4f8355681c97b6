/*
 * Pages between MenuScreen entries: NextScreen and PrevScreen deactivate the current page, step
 * the index within bounds and activate the new page. Update eases this object's anchored position
 * toward (0, first child's height × currentScreen). For example, with 800-unit-tall children and
 * currentScreen 2, the target is y = 1600, approached by a lerp factor of deltaTime × scrollSpeed.
 */
using UnityEngine;

public class MenuScreens : MonoBehaviour
{
  public MenuScreen[] menuScreens;

  public int currentScreen;
  public float scrollSpeed;

	// Use this for initialization
	void Start ()
  {
    menuScreens[currentScreen].OnInstaActivated();
	}

  public void NextScreen()
  {
    // The upper bound comes from transform.childCount, not menuScreens.Length.
    if (currentScreen < transform.childCount - 1)
    {
      menuScreens[currentScreen].OnDeactivated();
      currentScreen++;
      menuScreens[currentScreen].OnActivated();
    }
  }

  public void PrevScreen()
  {
    if (currentScreen > 0)
    {
      menuScreens[currentScreen].OnDeactivated();
      currentScreen--;
      menuScreens[currentScreen].OnActivated();
    }
  }

  // Update is called once per frame
  void Update ()
  {
    RectTransform rt = (RectTransform)transform;
    RectTransform cr = (RectTransform)transform.GetChild(0);

    rt.anchoredPosition = Vector3.Lerp(rt.anchoredPosition, new Vector2(0, cr.rect.height * currentScreen), Time.deltaTime * scrollSpeed);
	}
}
