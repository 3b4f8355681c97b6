/*
 * An empty MonoBehaviour base class that SelectComponent derives from.
 */
using UnityEngine;

public class UIComponent : MonoBehaviour
{

}
