/*
 * Sets itself as gGameService in Awake, tells whether the network is reachable, and posts a score
 * to the "Stage" board through Unity's Social API, logging the success flag its callback gets.
 */
using UnityEngine;

public class ScGameService : MonoBehaviour
{
    public static ScGameService gGameService;

    public const string RANKING_BOARD = "Stage";

    public bool IsInternet
    {
        get { return Application.internetReachability != NetworkReachability.NotReachable; }
    }

    void Awake()
    {
        gGameService = this;
    }

    /// <summary>
    /// Posts the stage to the ranking board.
    /// </summary>
    public void ReportScore(int nScore)
    {
        Social.ReportScore(nScore, RANKING_BOARD, IsSuccess => Debug.Log("ReportScore " + IsSuccess));
    }
}
