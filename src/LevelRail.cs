using UnityEngine;

/// <summary>
/// The rail under the level: its slope (rise over run) at a position's x, 0 off the rail.
/// </summary>
public class LevelRail : MonoBehaviour
{
    public static LevelRail Instance { get; private set; }

    public LevelRailLine line;

    void Awake()
    {
        Instance = this;
    }

    public float GetSlope(Vector2 position)
    {
        for (int i = 1; i < line.points.Count; i++)
        {
            Vector2 a = line.points[i - 1];
            Vector2 b = line.points[i];
            if (position.x >= a.x && position.x < b.x)
            {
                return (b.y - a.y) / (b.x - a.x);
            }
        }
        return 0f;
    }
}
