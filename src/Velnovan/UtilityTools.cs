/*
 * Reports whether a world point lies inside the main camera's viewport.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

namespace Velnovan
{
    public class UtilityTools {

        public static bool IsInView(Vector3 point)
        {
            var view = Camera.main.WorldToViewportPoint(point);
            // Viewport x and y must be strictly between 0 and 1, so points on the edges count as
            // outside; z is not checked.
            return (view.x > 0 && view.x < 1 && view.y > 0 && view.y < 1);
        }

    }


}
