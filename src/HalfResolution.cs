using UnityEngine;

public class HalfResolution : MonoBehaviour {

    public float screenPercentage = 100f;
    /// <summary>
    /// Each instance converts its value once. Example: 50 becomes 0.5.
    /// </summary>
    bool isSet = false;

    void Start()
    {
        if (!isSet)
        {
            screenPercentage /= 100f;
            isSet = true;
        }
    }
}
