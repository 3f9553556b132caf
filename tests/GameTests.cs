/*
 * Drives the game's scenes through the Scenes and Host helpers: a test loads a scene with settings
 * such as "nSound=0", presses or releases the touch, runs frames with Scenes.Wait, reports
 * contacts with Scenes.Hit, then checks the player, the game data and objects found by path.
 * Sounds, ads and score reports show up only as printed lines, so tests capture the console to see
 * them. Tests that need particular fish keep reloading Play until the random stage has drawn them.
 * Tests that turn the network on set it back to off on their last line.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds its scene with the example's own code and runs frames as the example does.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Reads the static ScPlayer.gPlayer on every use, so it always gives the player of the scene
    /// loaded last rather than one kept from an earlier load.
    /// </summary>
    static ScPlayer Player
    {
        get { return ScPlayer.gPlayer; }
    }

    /// <summary>
    /// The finally puts the old writer back even when the action throws, so an assertion that fails
    /// inside does not leave later tests printing into this StringWriter.
    /// </summary>
    static string Output(Action action)
    {
        TextWriter writerBefore = Console.Out;
        StringWriter writer = new StringWriter();
        Console.SetOut(writer);

        try
        {
            action();
        }
        finally
        {
            Console.SetOut(writerBefore);
        }

        return writer.ToString();
    }

    /// <summary>
    /// The swimming fish whose slot count passes the test; a count of 0 stands for a fish that is
    /// no target.
    /// </summary>
    static GameObject[] Fish(Func<int, bool> isSlotCount)
    {
        // Characters 4 to 6 of each Canvas child's name hold the fish number, which is looked up
        // in ArrTargetFish. For example, if that number sits in slot 2 and nMissionArr[2] is 1,
        // the test gets 1; a number found in no slot gets 0. A hooked fish is renamed to its bare
        // number, too short for Substring(4, 3), but by then it has been moved out of the Canvas.
        return Scenes.Find("FishSpawner/Canvas").transform.Cast<Transform>().Select(tr => tr.gameObject).Where(obj =>
        {
            int nSlot = Array.IndexOf(Player.ArrTargetFish, obj.name.Substring(4, 3));
            return isSlotCount(nSlot < 0 ? 0 : Player.nMissionArr[nSlot]);
        }).ToArray();
    }

    /// <summary>
    /// Loads the Play scene again until the random stage draws what the test needs.
    /// </summary>
    static void LoadPlay(Func<bool> isWanted, params string[] arrSetting)
    {
        // Each reload draws a new random stage, so an unsuitable stage is simply dropped. After
        // 100 misses the exception fails the test instead of looping forever.
        for (int i = 0; i < 100; i++)
        {
            Scenes.Load("Play", arrSetting);

            if (isWanted())
            {
                return;
            }
        }

        throw new Exception("the stage never drew what the test needs");
    }

    /// <summary>
    /// Thirty held frames let the hook sink before the needle is made to touch the fish. The 60
    /// frames after release are what the scoring test gives the hook to bring a fish to the
    /// surface.
    /// </summary>
    static void Catch(GameObject objFish)
    {
        Host.Press();
        Scenes.Wait(30);
        Scenes.Hit(Scenes.Find("PLine/PNeedle"), objFish);
        Host.Release();
        Scenes.Wait(60);
    }

    [Fact]
    public void TitleIgnoresEarlyTapsThenScrollsAndLoadsTheLobby()
    {
        // The first tap comes before 90 frames have run and leaves isStart false. After 90 frames
        // the same tap turns the sound on. The scroll reaches 1280 within 80 frames while the
        // scene is still Title, and 80 more frames load FishLogin with every button fully opaque.
        Scenes.Load("Title", "nSound=0");
        GameObject objTitle = Scenes.Find("Title");
        ScTitle title = objTitle.GetComponent<ScTitle>();

        objTitle.SendMessage("btn_Start");
        Assert.False(title.isStart);

        Scenes.Wait(90);
        objTitle.SendMessage("btn_Start");
        Assert.True(objTitle.GetComponent<AudioSource>().enabled);
        Scenes.Wait(80);
        Assert.Equal(1280, title.objScroll.transform.localPosition.y);
        Assert.Equal("Title", Host.LoadedScene);

        Scenes.Wait(80);
        Assert.All(title.Img_btn, img => Assert.Equal(1, img.color.a));
        Assert.Equal("FishLogin", Host.LoadedScene);
    }

    [Fact]
    public void HoldingLowersTheHookToItsDepthAndReleasingReelsItIn()
    {
        // Even with nSound=1, 200 held frames, about 3.3 seconds at the fixed 1/60 frame time,
        // print no sound and leave objSound off. By then the depth has settled between -50.4 and
        // -50 and the line is drawn full.
        string strOutput = Output(() =>
        {
            Scenes.Load("Play", "nSound=1");
            Host.Press();
            Scenes.Wait(200);
        });
        Assert.InRange(Player.fLineMove, -50.4f, -50f);
        Assert.True(Player.Img_PLine.fillAmount >= 1);
        Assert.DoesNotContain("sound", strOutput);
        Assert.False(Player.objSound.activeSelf);

        Host.Release();
        Scenes.Wait(90);
        Assert.Equal(0, Player.fLineMove);
        Assert.Equal(0, Player.objPLine.transform.localPosition.y);
    }

    [Fact]
    public void TheCurrentStopsTheHook()
    {
        // Touching the object named Flow freezes the depth: 30 further held frames leave fLineMove
        // unchanged.
        Scenes.Load("Play", "nSound=0");
        Host.Press();
        Scenes.Wait(30);
        Scenes.Hit(Scenes.Find("PLine/PNeedle"), Scenes.Find("Flow"));
        float fLineMove = Player.fLineMove;
        Scenes.Wait(30);

        Assert.Equal(fLineMove, Player.fLineMove);
    }

    [Fact]
    public void AHookedTargetScoresAtTheSurfaceAndClearsItsFinishedSlot()
    {
        // Needs two slots with a positive count, so one catch cannot empty every slot, and a fish
        // whose slot needs exactly one catch, so that catch finishes its slot.
        LoadPlay(() => Player.nMissionArr.Count(n => n > 0) >= 2 && Fish(n => n == 1).Length > 0, "nSound=0");
        GameObject objFish = Fish(n => n == 1)[0];
        string strNumber = objFish.name.Substring(4, 3);
        int nSlot = Array.IndexOf(Player.ArrTargetFish, strNumber);

        Host.Press();
        Scenes.Wait(30);
        Scenes.Hit(Scenes.Find("PLine/PNeedle"), objFish);
        // On the hit, the fish moves under objFishRotion and takes its bare number as its name.
        // The needle's box is turned off, so no second fish can be hooked on this cast.
        Assert.Equal(Player.objFishRotion.transform, objFish.transform.parent);
        Assert.Equal(strNumber, objFish.name);
        Assert.False(Player.objPNeedleBox.enabled);

        Host.Release();
        Scenes.Wait(60);
        Assert.Equal(1, ScGameData.gGameData.nScore);
        Assert.Equal("SCORE 1", Player.tx_Score.text);
        Assert.Equal(0, Player.nMissionArr[nSlot]);
        Assert.Equal(string.Empty, Player.ArrTargetFish[nSlot]);
        Assert.Equal(string.Empty, Player.tx_MissionArr[nSlot].text);
        // The same local reference compares equal to null once the fish is destroyed, as in the
        // animation test below.
        Assert.True(objFish == null);
        Assert.Equal(6, Fish(n => true).Length);
    }

    [Fact]
    public void EveryStageDrawsItsCatchCountAndTheStagesWrap()
    {
        // Stage 1's total across the slots equals its catch count, and the mission text shows that
        // count after an "x". ChectNextStage followed by one frame moves to the next stage, and
        // stage 2 starts with seven fish.
        Scenes.Load("Play", "nSound=0");
        GameObject objPlayer = Scenes.Find("Player");
        Assert.Equal("x" + ScGameData.gGameData.arrFishCatchCount[0], Player.tx_Mission.text);
        Assert.Equal(ScGameData.gGameData.arrFishCatchCount[0], Player.nMissionArr.Sum());
        objPlayer.SendMessage("ChectNextStage");
        Scenes.Wait(1);
        Assert.Equal("stage 2", Player.tx_Stage.text);
        Assert.Equal(1, FishSpawner.gFishSpawner.nFishCount);
        Assert.Equal(7, Scenes.Find("FishSpawner/Canvas").transform.Cast<Transform>().Count());

        // For each stage up to 42, the slot counts must sum to that stage's catch count, and there
        // must be one mission entry per slot with a positive count. The step after stage 42 wraps
        // back to stage 1.
        for (int nStage = 2; nStage <= 42; nStage++)
        {
            Assert.Equal(nStage, ScGameData.gGameData.nStage);
            Assert.Equal(ScGameData.gGameData.arrFishCatchCount[nStage - 1], Player.nMissionArr.Sum());
            Assert.Equal(Player.nMissionArr.Count(n => n > 0), Player.objMission.transform.Cast<Transform>().Count());
            objPlayer.SendMessage("ChectNextStage");
            Scenes.Wait(1);
        }

        Assert.Equal(1, ScGameData.gGameData.nStage);

        // The expected 47 is 42 plus the stage number 5.
        objPlayer.SendMessage("ChectNextStage1");
        Assert.Equal(5, ScGameData.gGameData.nStage);
        Assert.Equal(47, Player.nNowStage);
    }

    [Fact]
    public void RandomIntsAreDistinctAndInRange()
    {
        Scenes.Load("Play", "nSound=0");

        // Five numbers drawn from 3 up to 8, with 8 left out, can only be 3 to 7 each once, so a
        // repeat or a value out of range fails the sorted comparison.
        Assert.Equal(new[] { 3, 4, 5, 6, 7 }, Player.getRandomInt(5, 3, 8).OrderBy(n => n));
    }

    [Fact]
    public void AWrongFishOpensTheContinueScreenThenTheLobby()
    {
        // A count of 0 marks a fish that is no target. Catching one empties the life, shows the
        // continue screen and drops UICamera to depth -1.
        LoadPlay(() => Fish(n => n == 0).Length > 0, "nSound=0");
        Catch(Fish(n => n == 0)[0]);

        Assert.Equal(0, Player.fLife);
        Assert.True(Player.objGameOver.activeSelf);
        Assert.Equal(-1, Player.UICamera.depth);

        GameObject objFishClose = ScGameOver.gGameOver.objFishClose;
        bool isEyeShut = false;
        bool isEyeOpenAgain = false;

        // Stops early once the scene changes. The two flags record that the eye object went
        // inactive and later became active again, within 700 frames at most.
        for (int i = 0; i < 700 && Host.LoadedScene == "Play"; i++)
        {
            Scenes.Wait(1);
            isEyeShut |= !objFishClose.activeSelf;
            isEyeOpenAgain |= isEyeShut && objFishClose.activeSelf;
        }

        Assert.True(isEyeOpenAgain);
        Assert.Equal("FishLogin", Host.LoadedScene);
    }

    [Fact]
    public void TwoWrongFishInOneCastStillOfferTheContinue()
    {
        // Both wrong fish are touched during one cast. After 240 frames the first continue screen
        // is up and the second one is not, so the double hit counts as one loss.
        LoadPlay(() => Fish(n => n == 0).Length > 1, "nSound=0");
        GameObject[] arrWrong = Fish(n => n == 0);
        Host.Press();
        Scenes.Wait(30);
        Scenes.Hit(Scenes.Find("PLine/PNeedle"), arrWrong[0]);
        Scenes.Hit(Scenes.Find("PLine/PNeedle"), arrWrong[1]);
        Host.Release();
        Scenes.Wait(240);

        Assert.Equal("Play", Host.LoadedScene);
        Assert.True(Player.objGameOver.activeSelf);
        Assert.False(Player.objGameOver2.activeSelf);
    }

    [Fact]
    public void ASecondWrongFishAfterAContinueEndsQuickly()
    {
        LoadPlay(() => Fish(n => n == 0).Length > 1, "nSound=0");
        // The second fish is taken before the first catch, because Fish is called again after the
        // first fish is gone and the array comes back in a different order.
        GameObject objSecond = Fish(n => n == 0)[1];
        Catch(Fish(n => n == 0)[0]);
        Scenes.Wait(30);
        Scenes.Find("Player").SendMessage("ReStart");
        Scenes.Wait(1);
        Catch(objSecond);

        Assert.True(Player.objGameOver2.activeSelf);
        Scenes.Wait(60);
        Assert.Equal("FishLogin", Host.LoadedScene);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void AContinueAfterTheFirstSecondGivesTheLifeBack(bool isOnline)
    {
        Host.SetNetwork(isOnline);
        // nRank=99 keeps the stage's score from beating the stored rank, so no score report is
        // printed here.
        LoadPlay(() => Fish(n => n == 0).Length > 0, "nSound=0", "nRank=99");
        GameObject objPlayer = Scenes.Find("Player");
        Host.Press();
        Scenes.Wait(30);
        Scenes.Hit(Scenes.Find("PLine/PNeedle"), Fish(n => n == 0)[0]);
        Host.Release();
        Scenes.Wait(20);

        // Twenty frames after the release is too early: this ReStart leaves the continue screen
        // up.
        objPlayer.SendMessage("ReStart");
        Assert.True(Player.objGameOver.activeSelf);

        Scenes.Wait(60);
        // After 60 more frames, ReStart prints the ad line only when online, and the life, the
        // screen and the camera depth come back either way.
        string strOutput = Output(() => objPlayer.SendMessage("ReStart"));
        Scenes.Wait(1);
        Assert.Equal(isOnline, strOutput.Contains("ad rewardedVideo"));
        Assert.Equal(1, Player.ImgLife.fillAmount);
        Assert.False(Player.objGameOver.activeSelf);
        Assert.Equal(1, Player.UICamera.depth);
        Host.SetNetwork(false);
    }

    [Fact]
    public void AContinueWhoseAdOutlastsTheCountdownStillGivesTheLifeBack()
    {
        Host.SetNetwork(true);
        LoadPlay(() => Fish(n => n == 0).Length > 0, "nSound=0", "nRank=99");
        Catch(Fish(n => n == 0)[0]);
        Scenes.Wait(30);
        Scenes.Find("Player").SendMessage("ReStart");
        // The stand-in's ad ends at once; this one is still showing when the countdown would end.
        Player.isPlayAds = true;
        Scenes.Wait(660);
        Player.isPlayAds = false;
        Scenes.Wait(1);

        Assert.Equal("Play", Host.LoadedScene);
        Assert.Equal(1, Player.ImgLife.fillAmount);
        Host.SetNetwork(false);
    }

    [Theory]
    [InlineData(true, 0, true)]
    [InlineData(true, 1, false)]
    [InlineData(false, 0, false)]
    public void TheStageIsRankedOnlyOnlineAndWhenItBeatsTheStoredRank(bool isOnline, int nRank, bool isReported)
    {
        // A report is expected only online with a stored rank of 0; that rank then becomes 1. A
        // stored rank of 1, or being offline, leaves the rank untouched.
        Host.SetNetwork(isOnline);
        LoadPlay(() => Fish(n => n == 0).Length > 0, "nSound=0", "nRank=" + nRank);
        string strOutput = Output(() => Catch(Fish(n => n == 0)[0]));

        Assert.Equal(isReported, strOutput.Contains("report score 1 to Stage"));
        Assert.Equal(isReported ? 1 : nRank, PlayerPrefs.GetInt("nRank"));
        Host.SetNetwork(false);
    }

    [Fact]
    public void GoldIsShownAndSaved()
    {
        // nGold=7 shows as "7". After GoldChange, the new value is both saved and shown.
        Scenes.Load("Play", "nSound=0", "nGold=7");
        Assert.Equal("7", Player.tx_Gold.text);

        ScGameData.gGameData.nGold = 25;
        Scenes.Find("Player").SendMessage("GoldChange");
        Assert.Equal(25, PlayerPrefs.GetInt("nGold"));
        Assert.Equal("25", Player.tx_Gold.text);
    }

    [Fact]
    public void TheStoredRodPicksTheHookAndChangeNeedleStepsThroughTheNine()
    {
        Scenes.Load("Play", "nSound=0", "nFishingRod=2");
        GameObject objNeedle = Scenes.Find("PLine/PNeedle");
        BoxCollider2D box = objNeedle.GetComponent<BoxCollider2D>();
        Assert.Equal("TNeedle3", objNeedle.GetComponent<Image>().sprite.name);
        Assert.Equal(new Vector2(65, 106), box.size);

        for (int i = 1; i <= 9; i++)
        {
            objNeedle.SendMessage("ChangeNeedle");
            Assert.Equal("TNeedle" + ((i + 2) % 9 + 1), objNeedle.GetComponent<Image>().sprite.name);
        }

        Assert.Equal(new Vector2(65, 106), box.size);
        objNeedle.SendMessage("ChangeNeedle");
        Assert.Equal("TNeedle4", objNeedle.GetComponent<Image>().sprite.name);
        Assert.Equal(new Vector2(100, 85), box.size);
    }

    [Fact]
    public void TheFishAnimationEventRemovesTheFishAtTheEndOfTheFrame()
    {
        // DestroyFish, sent to the fish's Anim child, leaves the fish in place for the rest of the
        // frame; it is gone after the next frame.
        Scenes.Load("Play", "nSound=0");
        GameObject objFish = Fish(n => true)[0];
        objFish.transform.Find("Anim").gameObject.SendMessage("DestroyFish");
        Assert.True(objFish != null);

        Scenes.Wait(1);
        Assert.True(objFish == null);
    }

    [Fact]
    public void ShopMotionsStayInBoundsAndRestartFromRest()
    {
        Scenes.Load("Shop");
        Transform trBtn = Scenes.Find("Btn").transform;
        Transform trText = Scenes.Find("Text").transform;
        Transform trShake = Scenes.Find("Shake").transform;
        Transform trUpdown = Scenes.Find("Updown").transform;
        float fShakeMax = 0;
        float fUpdownMin = 0;

        // Over 600 frames, each motion must stay within its bounds, and the swing and the dip must
        // get near their ends, at least 12 degrees and at most -20.
        for (int i = 0; i < 600; i++)
        {
            Scenes.Wait(1);
            Assert.InRange(trBtn.localScale.x, 0.99f, 1.11f);
            Assert.InRange(trText.localScale.x, 0.9f, 1.7f);
            Assert.InRange(trShake.localEulerAngles.z, -21f, 21f);
            Assert.InRange(trUpdown.localPosition.y, -20.4f, 0.4f);
            fShakeMax = Math.Max(fShakeMax, trShake.localEulerAngles.z);
            fUpdownMin = Math.Min(fUpdownMin, trUpdown.localPosition.y);
        }

        Assert.True(fShakeMax >= 12);
        Assert.True(fUpdownMin <= -20);

        // Turning each object off and on again must put it back at rest.
        foreach (Transform tr in new[] { trBtn, trText, trShake, trUpdown })
        {
            tr.gameObject.SetActive(false);
            tr.gameObject.SetActive(true);
        }

        Assert.Equal(Vector3.one, trBtn.localScale);
        Assert.Equal(Vector3.zero, trText.localEulerAngles);
        Assert.Equal(Vector3.zero, trShake.localEulerAngles);
        Assert.Equal(Vector3.zero, trUpdown.localPosition);
    }
}
