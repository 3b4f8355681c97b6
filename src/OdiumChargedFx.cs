/*
 * Each frame, fx shows only while Multiplier exceeds 4 and the parts container is active.
 */
using UnityEngine;

public class OdiumChargedFx : MonoBehaviour {

    public GameObject fx;

	void Start () {
	
	}
	
	void Update () {
	    fx.SetActive(OdiumBase.Instance.control.Multiplier > 4f && OdiumBase.Instance.odiumPartsContainer.activeSelf);
	}
}
