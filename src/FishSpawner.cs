using UnityEngine;

/// <summary>
/// Keeps nFishCount + 6 fish swimming on the child "Canvas". Spawned fish take turns between a
/// target of the stage and a random fish of the stage's range, so wrong fish swim too.
/// </summary>
public class FishSpawner : MonoBehaviour
{
    public static FishSpawner gFishSpawner;

    // One per fish number, "Fish001" at index 0.
    public GameObject[] fishPrefabs;
    public int nFishCount;
    public int nCount;
    public int nMinSommer = ScPlayer.LEVELPATTERN;

    public GameObject objCanvas;
    public bool IsTarget;

    void Awake()
    {
        gFishSpawner = this;
        objCanvas = transform.Find("Canvas").gameObject;
    }

    void Update()
    {
        while (nCount < nFishCount + 6)
        {
            SpawnFish();
            nCount++;
        }
    }

    void SpawnFish()
    {
        ScGameData data = ScGameData.gGameData;
        int nFishNumber = data.arrFishNormal[Random.Range(data.arrFishMinNumber[data.nStage - 1] - 1, data.arrFishMaxNumber[data.nStage - 1])];

        if (IsTarget)
        {
            // Starts at a random slot and takes the first one that holds a target.
            int nSlot = Random.Range(0, 3);

            for (int i = 0; i < 3; i++)
            {
                if (ScPlayer.gPlayer.MissionCheck[(nSlot + i) % 3] != 0)
                {
                    nFishNumber = ScPlayer.gPlayer.MissionCheck[(nSlot + i) % 3];
                    break;
                }
            }
        }

        IsTarget = !IsTarget;

        GameObject objFish = Instantiate(fishPrefabs[nFishNumber - 1]);
        objFish.transform.parent = objCanvas.transform;
        objFish.transform.localPosition = new Vector3(Random.Range(-360f, 360f), Random.Range(-1000f, -100f), 0);
    }
}
