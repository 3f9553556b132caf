/*
 * Runs a fishing round: holding the mouse lowers a line, releasing it reels the line back, and
 * when the line returns to rest the fish attached under objFishRotion are checked against up to
 * three target fish. SommerFish fills those three mission slots from per-stage tables in
 * ScGameData, and SommerMission shows each target's icon. ChildFish counts catches down, scores
 * them and calls NextStage once the stage's catch count is met. A fish that matches no open slot
 * costs life and starts GameOver, whose continue screen ReStart can end through a rewarded ad, or
 * GameOver2; Update then either restores play or, once fGameOver reaches 10, calls MoveLobby. The
 * class exposes itself through the static gPlayer and shares stage counters with ScGameData,
 * ScMission and FishSpawner.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;

public class ScPlayer : MonoBehaviour
{
    /// <summary>
    /// Set in Start to this instance, so it holds the last ScPlayer whose Start has run.
    /// </summary>
    public static ScPlayer gPlayer;

    private bool isBtnDown;

    public GameObject objLine;
    public GameObject objNeedle;
    public GameObject objFishRotion;
    public BoxCollider objneedlebox;
    /// <summary>
    /// Line offset: 0 at rest and made more negative while the button is held; Update stops
    /// lowering near -50 and ends the cast once it rises above 0.
    /// </summary>
    public float fLineMove;
    public int nLineX;

    public bool IsClick;
    public bool IsGameStart;
    public bool IsFishGet;
    public float NeedleSpeed;

    public GameObject UICanvas;

    /// <summary>
    /// Full life is 1 and each wrong fish subtracts 1, so one wrong fish empties the bar.
    /// </summary>
    public float fLife;

    public Image ImgLife;
    public Text tx_Score;
    public Text tx_Mission;
    public GameObject objMission;
    public int nMissionScore;

    public GameObject objFishSpawner;
    
    public GameObject objGameOver;
    public GameObject objGameOver2;

    /// <summary>
    /// Seconds counted by GameOver, or five times faster by GameOver2; Update leaves for the lobby
    /// once it reaches 10.
    /// </summary>
    public float fGameOver;
    public bool IsGameOver;
    public bool IsGameChect;
    public bool IsGameOverChect;

    public int nGameLevel;
    public const int LEVELPATTERN = 3;

    public Text tx_Stage;

    public int nTempFishCount;

    public GameObject objRankData;

    public string strTargetFish;

    /// <summary>
    /// Name of the target fish in each of the three mission slots, as cut from the prefab name in
    /// SommerMission; emptied when that slot's count runs out.
    /// </summary>
    public string[] ArrTargetFish;

    public GameObject[] objTarget;

    public int nTargetNumber;

    /// <summary>
    /// Fish index drawn for each pick in SommerFish; repeats are found by comparing it with earlier
    /// entries.
    /// </summary>
    public int[] arrTargetNumber;
    public int[] arrSommerRandomRange;
    public int[] arrRandomList;
    public int[] arrRandomListTest;
    /// <summary>
    /// 1-based prefab number of each slot's target, or 0 after MissionReSet.
    /// </summary>
    public int[] MissionCheck;

    public int MissionCheckCount;

    public bool IsReGame;

    public Image Img_Timer;

    public bool IsOverLap;

    /// <summary>
    /// Fish requests assigned to slots during SommerFish; building stops when it equals the stage's
    /// catch count.
    /// </summary>
    public int nMissionStack;

    public Text[] tx_MissionArr;

    public GameObject[] objMissionArr;

    /// <summary>
    /// Fish still to catch in each slot; ChildFish counts it down and treats 0 as a finished slot.
    /// </summary>
    public int[] nMissionArr;

    public bool IsFirstStart;

    public bool IsMoveLobby;

    /// <summary>
    /// Stage number shown to the player; it keeps growing while ScGameData.nStage wraps after 42.
    /// </summary>
    public int nNowStage;

    public bool IsFollowing;

    public GameObject objPLine;
    public GameObject objPNeedle;
    public BoxCollider2D objPNeedleBox;
    public float fPLineMove;

    public Image Img_PLine;

    public Text tx_Gold;

    public int nSound;
    public int nVibration;

    public GameObject objSound;

    public bool isRestart;

    public Camera UICamera;

    /// <summary>
    /// While true, Update does nothing, which freezes play while ReStart shows a rewarded ad.
    /// </summary>
    public bool isPlayAds;
    public bool isFlow;

    // Use this for initialization
    void Start()
    {
        gPlayer = this;

        objLine = transform.Find("line").gameObject;

        tx_Gold.text = ScGameData.gGameData.nGold.ToString();

        objFishSpawner = GameObject.Find("FishSpawner/Canvas");
        UICanvas = GameObject.Find("UIMenu/UIMenu/UIInterFace");
        tx_Score = UICanvas.transform.Find("tx_Score").GetComponent<Text>();
        ImgLife = UICanvas.transform.Find("Img_Life").GetComponent<Image>();
        tx_Mission = UICanvas.transform.Find("tx_Mission").GetComponent<Text>();
        // Fifteen entries bound how many candidate fish SommerFish can draw and how many catches a
        // stage can require.
        arrSommerRandomRange = new int[15];
        arrTargetNumber = new int[15];
        // Three mission slots; the other per-slot arrays take their length from this one.
        ArrTargetFish = new string[3];
        arrRandomList = new int[15];
        arrRandomListTest = new int[15];
        MissionCheck = new int[3];

        objTarget = new GameObject[ArrTargetFish.Length];

        tx_MissionArr = new Text[ArrTargetFish.Length];

        objMissionArr = new GameObject[tx_MissionArr.Length];

        for (int i = 0; i < tx_MissionArr.Length; i++)
        {
            // The UI objects are looked up by slot index, so tx_Mission0 to tx_Mission2 and
            // Mission_Shadow/Shadow0 to Shadow2 must exist under UIInterFace.
            tx_MissionArr[i] = UICanvas.transform.Find("tx_Mission" + i).GetComponent<Text>();
            objMissionArr[i] = UICanvas.transform.Find("Mission_Shadow/Shadow" + i).gameObject;
        }

        nMissionArr = new int[tx_MissionArr.Length];

        tx_Stage = UICanvas.transform.Find("tx_Stage").GetComponent<Text>();
        objMission = UICanvas.transform.Find("Mission_Fish").gameObject;

        objRankData = GameObject.Find("Data");

        objNeedle = objLine.transform.Find("Needle").gameObject;
        objneedlebox = objNeedle.GetComponent<BoxCollider>();
        objPNeedleBox = objPNeedle.GetComponent<BoxCollider2D>();
        objFishRotion = objPNeedle.transform.Find("FishRotion").gameObject;
        NeedleSpeed = 20f;
        fLife = 1f;
        fGameOver = 0;
        nMissionScore = 0;
        nGameLevel = 0;
        nMissionStack = 0;
        // When IsFirstStart starts out false, GameReset skips SommerFish on this first call, so
        // the next line builds the mission only once.
        GameReset();
        SommerFish();
        tx_Score.text = "SCORE " + ScGameData.gGameData.nScore;
        IsReGame = false;
        nNowStage = 1;

        nSound = PlayerPrefs.GetInt("nSound");
        nVibration = PlayerPrefs.GetInt("nVibration");

        // A stored nSound of 1 hides objSound; a missing key reads as 0 and leaves it shown.
        if (nSound == 1)
        {
            objSound.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (isPlayAds)
        {
            return;
        }

        if (IsGameOver)
        {
            // Reached when the continue timer runs out or GameOver2 finishes; IsMoveLobby ensures
            // MoveLobby starts only once.
            if (fGameOver >= 10)
            {
                if (IsMoveLobby)
                {
                    return;
                }

                IsMoveLobby = true;

                Debug.Log(fGameOver);
                MoveLobby();
            }
            else if (IsReGame)
            {

                // IsReGame, set by ReStart, ends the game over: life refills to 1 and play resumes
                // on the next frame.
                IsGameOver = false;
                fLife = 1f;
                ImgLife.fillAmount = fLife;
                IsReGame = false;

            }

            return;
        }

        // A new cast can start only while IsFishGet is false.
        if (!IsFishGet)
        {
            if (Input.GetMouseButtonDown(0))
            {

                StartCoroutine(ScSound.Instance.Sound(2));

                IsClick = true;
                IsGameStart = true;
                objFishRotion.transform.localEulerAngles = Vector3.zero;
            }

        }

        if (Input.GetMouseButtonUp(0))
        {
            isFlow = false;
            IsClick = false;
            StartCoroutine(ScSound.Instance.Sound(3));

            // Releasing while the line is already at rest stops the sound at once, since no
            // reel-in will follow.
            if (fLineMove == 0)
                ScSound.Instance.SoundStop();
        }

        if (IsGameStart)
        {
            if (IsClick)
            {
                // The limit is checked before the step, so the offset can end slightly below -50;
                // isFlow also halts lowering. With NeedleSpeed 20 the line drops 20 units a second
                // and reaches -50 in about 2.5 seconds.
                if (fLineMove > -50)
                {
                    if (!isFlow)
                    {
                        fLineMove -= Time.deltaTime * NeedleSpeed;
                        fPLineMove -= Time.deltaTime * NeedleSpeed * 20;
                    }
                }
                else
                {
                    ScSound.Instance.SoundStop();
                }
            }
            else
            {
                // Reeling runs at twice the lowering speed, and 1.5 times that when ScNeedle
                // reports IsNeedle: 40 or 60 units a second, so a line at -50 returns in about
                // 1.25 or 0.83 seconds.
                float fNeedle = 1;

                if (ScNeedle.gNeedle.IsNeedle)
                {
                    fNeedle = 1.5f;
                }

                fLineMove += Time.deltaTime * NeedleSpeed * 2 * fNeedle;
                fPLineMove += Time.deltaTime * NeedleSpeed * 2 * fNeedle * 20;
            }

            // The 3D line sits at x = 75 + offset and the 2D line moves 20 times the offset; the
            // fill is 0 at rest and 1 at -50, for example 0.5 at -25.
            objLine.transform.localPosition = new Vector3(75 + fLineMove, 7.5f, 0);
            objPLine.transform.localPosition = new Vector3(0, fLineMove * 20, 0);
            Img_PLine.fillAmount = fLineMove / -50;
            // Above 0 the cast ends: both needle colliders are switched back on, the lines snap to
            // rest and ChildFish settles every fish hanging from objFishRotion.
            if (fLineMove > 0)
            {
                ScSound.Instance.SoundStop();
                IsGameStart = false;
                fLineMove = 0;
                fPLineMove = 0;
                objneedlebox.enabled = true;
                objPNeedleBox.enabled = true;
                IsFishGet = false;

                ChildFish();
                ScNeedle.gNeedle.IsNeedle = false;

                objLine.transform.localPosition = new Vector3(75, 7.5f, 0);
                objPLine.transform.localPosition = Vector3.zero;
            }
        }

    }

    public void ButtonDown()
    {
        isBtnDown = true;
    }

    public void ButtonUp()
    {
        isBtnDown = false;
    }

    void ChildFish()
    {
        // 99 marks that no slot finished during this call.
        int nFinishedSlot = 99;

        bool IsCheckOnce = false;

        // Each hooked fish is compared with all three slots and then destroyed, whatever the
        // outcome.
        foreach (Transform item in objFishRotion.transform)
        {
            string strGetFish = string.Empty;

            for (int i = 0; i < ArrTargetFish.Length; i++)
            {
                if (ArrTargetFish[i] == item.name)
                {
                    strGetFish = ArrTargetFish[i];

                    // A slot whose count is already 0 does not take the fish; "No" keeps
                    // strGetFish from matching the fish name.
                    if (nMissionArr[i] == 0)
                    {
                        strGetFish = "No";
                    }

                    nMissionArr[i]--;

                    // When a slot's count reaches 0 its icon is destroyed; if several slots finish
                    // in one call, only the last is kept in nFinishedSlot.
                    if (nMissionArr[i] == 0)
                    {
                        Destroy(objTarget[i]);
                        nFinishedSlot = i;
                    }
                }

                // Finished slots lose their text and name, so later fish of that kind match no
                // slot.
                if (nMissionArr[i] <= 0)
                {
                    tx_MissionArr[i].text = string.Empty;
                    ArrTargetFish[i] = string.Empty;
                }
                else
                {
                    tx_MissionArr[i].text = "x " + nMissionArr[i];
                }
            }

            if (strGetFish == item.name)
            {
                StartCoroutine(ScSound.Instance.OhYesSound());

                ScGameData.gGameData.nScore++;
                nMissionScore++;
                // What remains of the stage's required catches: 5 required and 2 caught shows
                // "x3".
                int nMissionCount = ScGameData.gGameData.arrFishCatchCount[ScGameData.gGameData.nStage - 1] - nMissionScore;
                tx_Score.text = "SCORE " + ScGameData.gGameData.nScore;
                PlayerPrefs.SetInt("nScore", ScGameData.gGameData.nScore);
                tx_Mission.text = "x" + nMissionCount;

                // NextStage runs immediately, so any fish still left in this loop are checked
                // against the new stage's slots.
                if (ScGameData.gGameData.arrFishCatchCount[ScGameData.gGameData.nStage - 1] == nMissionScore)
                {
                    NextStage();
                }
            }
            else
            {
                StartCoroutine(ScSound.Instance.Sound(5));
                fLife--;
                ImgLife.fillAmount = fLife;

                // The current ScGameData stage is reported as rank, only while online and only
                // when it beats the stored nRank.
                int nRank = ScGameData.gGameData.nStage;

                if (ScGameService.gGameService.IsInternet)
                {
                    if (PlayerPrefs.GetInt("nRank") < nRank)
                    {
                        ScGameService.gGameService.ReportScore(nRank);
                        PlayerPrefs.SetInt("nRank", nRank);
                        Debug.Log("myRank   " + nRank);
                    }
                }

                // The first wrong catch opens the continue screen; once IsFollowing is set, a wrong
                // catch in a later cast goes to the quick final game over. Further wrong fish in the
                // cast that started a game over start no other.
                if (!IsFollowing)
                {
                    StartCoroutine(GameOver());
                    IsFollowing = true;
                }
                else if (!IsGameOver)
                {
                    StartCoroutine(GameOver2());
                }
            }

            Destroy(item.gameObject);

        }


        // Every later slot that still has fish shifts left by 230 to close the gap: with counts 0,
        // 2 and 1 the texts of slots 1 and 2 move from x 310 and 540 to 80 and 310. IsCheckOnce is
        // set at the finished slot itself, and text moves only while that slot's icon exists.
        if (nFinishedSlot != 99)
        {
            if (nMissionArr[nFinishedSlot] == 0)
            {
                for (int i = nFinishedSlot; i < ArrTargetFish.Length; i++)
                {
                    if (nMissionArr[i] == 0)
                    {
                        IsCheckOnce = true;
                    }
                    else
                    {
                        Debug.Log(i);
                        if (objTarget[i] != null)
                        {
                            if (IsCheckOnce)
                            {
                                objTarget[i].transform.localPosition = new Vector3(objTarget[i].transform.localPosition.x - 230, 90, 0);
                            }

                            tx_MissionArr[i].transform.localPosition = new Vector3(tx_MissionArr[i].transform.localPosition.x - 230, 17, 0);
                        }
                    }
                }
            }
        }
    }

    public void NextStage()
    {

        // Stage 42 wraps to 0 before the increment below, so play goes from 42 back to 1 and
        // tables read at nStage - 1 stay within 42 entries.
        if (ScGameData.gGameData.nStage >= 42)
        {
            ScGameData.gGameData.nStage = 0;
        }

        // The spawner's fish count grows by one per stage, up to 14.
        if (FishSpawner.gFishSpawner.nFishCount < 14)
        {
            FishSpawner.gFishSpawner.nFishCount++;
        }

        ScMission.gMission.nStage++;
        ScGameData.gGameData.nStage++;
        nNowStage++;
        tx_Stage.text = "stage " + nNowStage;

        // Two-digit stage numbers move the label 10 units left.
        if(nNowStage >= 10)
        {
            tx_Stage.transform.localPosition = new Vector3(90, 157, 0);
        }
        else
        {
            tx_Stage.transform.localPosition = new Vector3(100, 157, 0);
        }

        nMissionScore = 0;

        // Spawned fish and the slots are cleared before SommerFish, which reads the stage already
        // incremented above.
        foreach (Transform item in objFishSpawner.transform)
        {
            Destroy(item.gameObject);
        }

        FishSpawner.gFishSpawner.nCount = 0;

        nMissionStack = 0;

        MissionReSet();
        SommerFish();

        tx_Mission.text = "x" + ScGameData.gGameData.arrFishCatchCount[ScGameData.gGameData.nStage - 1];

        // Every third ScMission stage raises nGameLevel, capped at FishSpawner's nMinSommer;
        // ScMission's counter then wraps from 8 to 0.
        if ((ScMission.gMission.nStage) % 3 == 0)
        {
            if (FishSpawner.gFishSpawner.nMinSommer > nGameLevel)
                nGameLevel++;
        }

        if (ScMission.gMission.nStage >= 8)
        {
            ScMission.gMission.nStage = 0;
        }

        // Six more than the spawner's fish count, so 20 once that count is capped at 14.
        nTempFishCount = FishSpawner.gFishSpawner.nFishCount + 6;
    }

    /// <summary>
    /// Shows the continue screen and flips the UI camera's z and depth so that screen draws on top,
    /// then counts fGameOver to 10 over about ten seconds while filling the timer, or until the
    /// player continues.
    /// </summary>
    IEnumerator GameOver()
    {
        IsGameOver = true;
        fGameOver = 0;
        objGameOver.SetActive(true);
        // ReStart negates the z position and depth again, which undoes this flip.
        UICamera.transform.localPosition = new Vector3(UICamera.transform.localPosition.x, UICamera.transform.localPosition.y, UICamera.transform.localPosition.z * -1);
        UICamera.depth = UICamera.depth * -1;

        yield return new WaitForSeconds(1f);

        StartCoroutine(ScSound.Instance.Sound(1));

        // Set only after the one-second wait, so ReStart does nothing before then.
        isRestart = true;

        while (fGameOver < 10 && !IsReGame)
        {
            // The timer image drains from 1 to 0 as fGameOver goes from 0 to 10; after 4 seconds
            // it shows 0.6.
            Img_Timer.fillAmount = 1 - (fGameOver / 10);
            fGameOver += Time.deltaTime;

            yield return null;
        }
    }

    /// <summary>
    /// Final game over with no continue screen: fGameOver rises five times faster, so Update moves
    /// to the lobby after about two seconds.
    /// </summary>
    IEnumerator GameOver2()
    {
        IsGameOver = true;
        fGameOver = 0;
        objGameOver2.SetActive(true);

        while (fGameOver < 10)
        {
            fGameOver += Time.deltaTime * 5;

            yield return null;
        }
    }

    /// <summary>
    /// Empties all three slots and restores their layout: texts at x 80, 310 and 540, shadows 250
    /// to the left at -170, 60 and 290, hidden until SommerFish uses the slot.
    /// </summary>
    public void MissionReSet()
    {
        for (int i = 0; i < tx_MissionArr.Length; i++)
        {
            tx_MissionArr[i].text = string.Empty;
            nMissionArr[i] = 0;
            ArrTargetFish[i] = string.Empty;
            tx_MissionArr[i].transform.localPosition = new Vector3(80 + i * 230, 17, 0);

            objMissionArr[i].transform.localPosition = new Vector3(80 + i * 230 - 250, 100, 0);
            objMissionArr[i].SetActive(false);

            MissionCheck[i] = 0;
            arrRandomList[i] = 0;
            arrRandomListTest[i] = 0;
        }
    }

    /// <summary>
    /// Returns the stage counters of this class, ScMission, FishSpawner and ScGameData to the first
    /// stage and clears spawned fish.
    /// </summary>
    public void GameReset()
    {
        ScMission.gMission.nStage = 0;
        nMissionScore = 0;
        nGameLevel = 0;

        FishSpawner.gFishSpawner.nCount = 0;
        FishSpawner.gFishSpawner.nFishCount = 0;

        ScGameData.gGameData.nStage = 1;
        tx_Stage.text = "stage " + ScGameData.gGameData.nStage;

        // With ScMission's stage at 0 and no catches, this is simply nStageCount[0].
        int nMissionCount = ScMission.gMission.nStageCount[ScMission.gMission.nStage] - nMissionScore;

        MissionReSet();

        // Later calls rebuild the mission here, since Start builds the first one itself.
        if (IsFirstStart)
        {
            SommerFish();
        }

        IsFirstStart = true;

        tx_Mission.text = "x" + nMissionCount;

        foreach (Transform item in objFishSpawner.transform)
        {
            Destroy(item.gameObject);
        }
    }

    public void SommerFish()
    {
        foreach (Transform item in objMission.transform)
        {
            Destroy(item.gameObject);
        }

        // The stage tables are read at nStage - 1, so nStage must be at least 1 here.
        int nFishMaxCount = ScGameData.gGameData.arrStageSommerCount[ScGameData.gGameData.nStage - 1];
        int nFishMinRange = ScGameData.gGameData.arrFishMinNumber[ScGameData.gGameData.nStage - 1] - 1;
        int nFishMaxRange = ScGameData.gGameData.arrFishMaxNumber[ScGameData.gGameData.nStage - 1] - 1;

        // With min 0 and max equal to the length, getRandomInt returns a shuffle of 0 to
        // nFishMaxCount - 1, the order in which candidates are taken.
        arrRandomList = getRandomInt(nFishMaxCount, 0, nFishMaxCount);

        for (int i = 0; i < nFishMaxCount; i++)
        {
            // Integer Random.Range excludes its upper bound, so each candidate lies from
            // nFishMinRange to nFishMaxRange - 1, or equals nFishMinRange when the two are equal.
            arrSommerRandomRange[i] = Random.Range(nFishMinRange, nFishMaxRange);
        }

        int nListCount = 0;

        int nCount = ScGameData.gGameData.arrFishCatchCount[ScGameData.gGameData.nStage - 1];

        // Each pass takes the next candidate. A repeat of an earlier slot's fish adds one to that
        // slot and steps i back so the slot is tried again; stage 42 never merges repeats. With 4
        // required catches and candidates 5, 5, 7, 5: slot 0 gets fish 5, the second 5 raises it
        // to 2, 7 opens slot 1, the last 5 raises slot 0 to 3, and nMissionStack reaches 4.
        for (int i = 0; i < nCount; i++)
        {
            arrTargetNumber[i] = arrSommerRandomRange[arrRandomList[nListCount]];
            arrRandomListTest[nListCount] = arrSommerRandomRange[arrRandomList[nListCount]];
            nListCount++;

            for (int j = 0; j < i; j++)
            {
                if (arrTargetNumber[i] == arrTargetNumber[j])
                {
                    if (ScGameData.gGameData.nStage != 42)
                    {
                        i--;
                        IsOverLap = true;
                        nMissionStack++;
                        nMissionArr[j]++;
                    }
                }
            }

            // A new fish beyond the third slot is dropped and the index held, so at most three
            // distinct targets exist.
            if (i >= ArrTargetFish.Length)
            {
                i--;
                IsOverLap = true;
            }

            if (!IsOverLap)
            {
                nMissionArr[i]++;
                nMissionStack++;

                SommerMission(i);
            }

            IsOverLap = false;

            // Stops once every required catch is assigned to a slot.
            if (nMissionStack == nCount)
            {
                break;
            }
        }

        // Slots with fish show "x n" and their shadow; empty slots stay blank.
        for (int i = 0; i < tx_MissionArr.Length; i++)
        {
            tx_MissionArr[i].text = "x " + nMissionArr[i];

            if (nMissionArr[i] == 0)
            {
                tx_MissionArr[i].text = string.Empty;
            }
            else
            {
                objMissionArr[i].SetActive(true);
            }
        }

        // Stage 28 moves the first count text to x 440.
        if(ScGameData.gGameData.nStage == 28)
        {
            tx_MissionArr[0].transform.localPosition = new Vector3(80 + 360, 17, 0);
        }
    }

    /// <summary>
    /// Draws length distinct integers from min to max - 1, redrawing any value already taken; it
    /// needs length no greater than max - min, or the do loop never finds a free value.
    /// </summary>
    public int[] getRandomInt(int length, int min, int max)
    {
        int[] ints = new int[length];
        bool isRepeat;

        for (int i = 0; i < length; i++)
        {
            do
            {
                ints[i] = Random.Range(min, max);
                isRepeat = false;
                for (int j = 0; j < i; j++)
                {
                    if (ints[j] == ints[i])
                    {
                        isRepeat = true;
                        break;
                    }
                }
            } while (isRepeat);
        }

        return ints;
    }

    public void SommerMission(int i)
    {
        // arrTargetNumber holds a 0-based index into the normal fish table, whose entries are
        // 1-based prefab numbers.
        int nFishNumber = ScGameData.gGameData.arrFishNormal[arrTargetNumber[i]] - 1;

        // Every seventh stage uses the boss table: stage 14 reads arrFishBoss[1], and at stage 42
        // slot 1 reads arrFishBoss[2].
        if (ScGameData.gGameData.nStage % 7 == 0)
        {
            nFishNumber = ScGameData.gGameData.arrFishBoss[ScGameData.gGameData.nStage / 7 - 1] - 1;

            if (ScGameData.gGameData.nStage == 42 && i == 1)
            {
                nFishNumber = ScGameData.gGameData.arrFishBoss[2] - 1;
            }
        }

        MissionCheck[i] = nFishNumber + 1;

        GameObject objFish = Instantiate(FishSpawner.gFishSpawner.fishPrefabs[nFishNumber]);

        // Strips the leading "Fish" and the trailing "(Clone)", so "Fish003(Clone)" gives "003", the
        // name compared with hooked fish in ChildFish.
        strTargetFish = objFish.name.Substring(4, objFish.name.Length - 11);
        ArrTargetFish[i] = strTargetFish;
        objTarget[i] = objFish;
        objFish.transform.parent = objMission.transform;
        // Icons sit 230 apart from x -250 (-250, -20, 210); boss stages shift them 50 right and
        // move the first count text to x 190.
        objFish.transform.localPosition = new Vector3(-250 + 230 * i, 90, 0);

        if (ScGameData.gGameData.nStage % 7 == 0)
        {
            objFish.transform.localPosition = new Vector3(-200 + 230 * i, 90, 0);
            tx_MissionArr[0].transform.localPosition = new Vector3(190, 17, 0);

            if (ScGameData.gGameData.nStage == 42)
            {
                tx_MissionArr[1].transform.localPosition = new Vector3(360, 17, 0);
            }
        }

        if (ScGameData.gGameData.nStage == 28)
        {
            objFish.transform.localPosition = new Vector3(-80, 90, 0);
        }

        objFish.transform.localScale = Vector3.one;
        objFish.transform.localEulerAngles = Vector3.zero;

        // The copy only serves as a mission icon, so its FishController, BoxCollider and Rigidbody
        // are removed.
        Destroy(objFish.GetComponent<FishController>());
        Destroy(objFish.GetComponent<BoxCollider>());
        Destroy(objFish.GetComponent<Rigidbody>());

        float fDivideSize = 60;
        RectTransform rectTransform = objFish.GetComponent<RectTransform>();

        if (objFish.name == "Fish002(Clone)" || objFish.name == "Fish015(Clone)")
        {
            fDivideSize = 30;
        }

        if (objFish.name == "Fish005(Clone)" || objFish.name == "Fish011(Clone)")
        {
            fDivideSize = 100;
        }

        if (objFish.name == "Fish001(Clone)" || objFish.name == "Fish007(Clone)")
        {
            fDivideSize = 80;
        }

        // The icon's height is fDivideSize and its width keeps the prefab's aspect ratio, since
        // 100 * 0.01 cancels: a 200 by 100 rect with the default 60 becomes 120 by 60.
        float fWidth = 100 / rectTransform.rect.height * rectTransform.rect.width * fDivideSize * 0.01f;
        rectTransform.sizeDelta = new Vector2(fWidth, fDivideSize);
    }

    /// <summary>
    /// Hides the continue screen and has ScSceneChanger load the "FishLogin" scene.
    /// </summary>
    public void MoveLobby()
    {
        objGameOver.SetActive(false);

        StartCoroutine(ScSceneChanger.gSceneChanger.ChangeScene("FishLogin"));
    }

    /// <summary>
    /// Acts only once GameOver has passed its one-second wait. It undoes the camera flip, hides the
    /// continue screen and sets IsReGame, which ends GameOver's loop and lets Update refill life;
    /// offline, isPlayAds is cleared at once, so play resumes without an ad.
    /// </summary>
    public void ReStart()
    {
        if (isRestart)
        {
            UICamera.transform.localPosition = new Vector3(UICamera.transform.localPosition.x, UICamera.transform.localPosition.y, UICamera.transform.localPosition.z * -1);
            UICamera.depth = UICamera.depth * -1;

            ScSound.Instance.SoundStop();

            objGameOver.SetActive(false);
            IsReGame = true;
            isPlayAds = true;

            if (ScGameService.gGameService.IsInternet)
            {
                UnityAdsHelper.gUnityAdsHelper.ShowRewardedAd();
            }
            else
            {
                isPlayAds = false;
            }
        }
    }

    /// <summary>
    /// Advances exactly as a completed stage does.
    /// </summary>
    public void ChectNextStage()
    {
        NextStage();
    }

    /// <summary>
    /// Skips four stages without rebuilding the mission, wrapping past 42: stage 40 becomes 44 - 42
    /// = 2, while nNowStage is not wrapped.
    /// </summary>
    public void ChectNextStage1()
    {
        ScGameData.gGameData.nStage += 4;
        nNowStage += 4;

        if (ScGameData.gGameData.nStage > 42)
        {
            ScGameData.gGameData.nStage -= 42;
        }
        IsGameChect = true;
    }

    /// <summary>
    /// Saves the current gold to PlayerPrefs and shows it.
    /// </summary>
    public void GoldChange()
    {
        PlayerPrefs.SetInt("nGold", ScGameData.gGameData.nGold);
        tx_Gold.text = ScGameData.gGameData.nGold.ToString();
    }
}
