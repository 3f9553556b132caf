using UnityEngine;

/// <summary>
/// The run's score, stage and gold, and the tables of the 42 stages, indexed by stage minus one.
/// </summary>
public class ScGameData : MonoBehaviour
{
    public static ScGameData gGameData;

    public int nGold;
    public int nScore;
    public int nStage;

    // Fish to catch in each stage; the boss stages, every seventh, catch one and stage 42 two.
    public int[] arrFishCatchCount = new int[42] {
        3, 3, 4, 4, 5, 5, 1, 5, 6, 6, 7, 7, 8, 1, 8, 8, 9, 9, 10, 10, 1,
        10, 10, 11, 11, 12, 12, 1, 12, 12, 13, 13, 14, 14, 1, 14, 14, 15, 15, 15, 15, 2
    };
    // Fish drawn for the targets, never fewer than the catch count and at most 15.
    public int[] arrStageSommerCount = new int[42] {
        5, 5, 6, 6, 7, 7, 3, 7, 8, 8, 9, 9, 10, 3, 10, 10, 11, 11, 12, 12, 3,
        12, 12, 13, 13, 14, 14, 3, 14, 14, 15, 15, 15, 15, 3, 15, 15, 15, 15, 15, 15, 4
    };
    // The stage's fish range in arrFishNormal, counted from 1; at most three fish apart, so the
    // targets never need a fourth slot.
    public int[] arrFishMinNumber = new int[42] {
        1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 5, 5, 5, 5, 6, 6,
        6, 6, 7, 7, 7, 7, 8, 8, 8, 9, 9, 9, 9, 10, 10, 10, 10, 11, 11, 11, 12
    };
    public int[] arrFishMaxNumber = new int[42] {
        4, 4, 4, 4, 5, 5, 5, 5, 6, 6, 6, 6, 7, 7, 7, 8, 8, 8, 8, 9, 9,
        9, 9, 10, 10, 10, 10, 11, 11, 11, 12, 12, 12, 12, 13, 13, 13, 13, 14, 14, 14, 15
    };
    // Fish prefab numbers, counted from 1.
    public int[] arrFishNormal = new int[15] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 };
    public int[] arrFishBoss = new int[6] { 16, 17, 18, 19, 20, 21 };

    void Awake()
    {
        gGameData = this;
        nGold = PlayerPrefs.GetInt("nGold");
        nScore = 0;
        nStage = 1;
    }
}
