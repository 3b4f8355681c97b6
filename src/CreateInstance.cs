/*
 * DoInstance spawns a copy of original at the OdiumBase's position with no rotation; the OdiumBase
 * is looked up once in Start.
 */
using UnityEngine;

public class CreateInstance : MonoBehaviour
{
    public GameObject original;
    protected OdiumBase odiumBase;
    
    void Start()
    {
        odiumBase = FindObjectOfType<OdiumBase>();
    }
    
    void DoInstance()
    {
        Instantiate(original, odiumBase.transform.position, Quaternion.identity);
    }
}
