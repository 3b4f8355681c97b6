using UnityEngine;

public class HalfResolution : MonoBehaviour {

    public float screenPercentage = 100f;
    /// <summary>
    /// The flag is static, so only the first instance converts the value. Example: 50 becomes 0.5.
    /// </summary>
    static bool isSet = false;

    void Start()
    {
        if (!isSet)
        {
            screenPercentage /= 100f;
            isSet = true;
        }
    }
}
