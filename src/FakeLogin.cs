/*
 * Calls SocialLogin.Login with true at startup and logs the bool passed to DidLoadLeaderboard; the
 * other handlers do nothing.
 */
using UnityEngine;

public class FakeLogin : MonoBehaviour
{
    void Start()
    {
        SocialLogin.Login(true);
    }
    
    void LoginComplete()
    {
        
    }
    
    void DidLoadLeaderboard(bool result)
    {
        Debug.Log(result);
    }
    
    void Update()
    {
        
    }
}
