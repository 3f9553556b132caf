using UnityEngine;

public class ScMission : MonoBehaviour
{
    public static ScMission gMission;

    // ScPlayer moves nStage from 0 to 8; entry 0 is shown as stage 1's count.
    public int nStage;
    public int[] nStageCount = new int[9] { 3, 3, 4, 4, 5, 5, 1, 5, 6 };

    void Awake()
    {
        gMission = this;
    }
}
