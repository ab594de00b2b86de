using UnityEngine;

/// <summary>
/// Level data, read by GameManager and TimeManager for the current level: each level's objective
/// text and its time in seconds.
/// </summary>
public class GameSimStudio : MonoBehaviour
{
    public string[] levelObjectives =
    {
        "Level 1: Pick up the cargo and drop it at the drop point.",
        "Level 2: Pick up the cargo and drop it at the drop point.",
        "Level 3: Pick up the cargo and drop it at the drop point.",
        "Level 4: Pick up the cargo and drop it at the drop point.",
        "Level 5: Pick up the cargo and drop it at the drop point.",
        "Level 6: Pick up the cargo and drop it at the drop point.",
        "Level 7: Pick up the cargo and drop it at the drop point.",
        "Level 8: Pick up the cargo and drop it at the drop point.",
        "Level 9: Pick up the cargo and drop it at the drop point.",
        "Level 10: Pick up the cargo and drop it at the drop point."
    };
    public float[] levelTimes = { 120, 130, 140, 150, 160, 170, 180, 190, 200, 210 };
}
