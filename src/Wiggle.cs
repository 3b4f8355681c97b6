using UnityEngine;

public class Wiggle : MonoBehaviour
{
    public Vector3 intensity;
    public Vector3 movementSpeeds;
    public bool ui;

    Vector3 startingPosition;
    Transform t;

	void Start () {
        var rends = GetComponents<Renderer>();
        if (rends.Length > 0)
        {
            enabled = false;
        }
        t = transform;
        if (ui)
        {
            startingPosition = ((RectTransform)t).anchoredPosition;
        }
        else
        {
            startingPosition=t.localPosition;
        }
	}
	
	void Update () {
        Vector3 val = movementSpeeds * Time.time;
        Vector3 f = new Vector3(Mathf.Sin(val.x), Mathf.Sin(val.y), Mathf.Sin(val.z));
        f.Scale(intensity);
        if (ui)
        {
            ((RectTransform)t).anchoredPosition = startingPosition + f;
        }
        else
        {
            t.localPosition = (startingPosition + f);
        }
	}

    void OnBecameInvisible()
    {
        enabled = false;
    }

    void OnBecameVisible()
    {
        enabled = true;
    }
}
