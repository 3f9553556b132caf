/*
 * Builds each scene's objects in code and drives frames for the example host. Load runs one frame,
 * stores the settings, builds the scene's tree and then runs its first frame. Because components
 * are awakened as they are added, each builder adds them in an order that lets Awake find what it
 * looks up, and it sets public fields only after Awake has run, before Start. Wait plays the
 * title's fade using state that Title leaves in the static fields, and Find and Hit give the host
 * access to objects and collisions.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part for the example: creates each scene's objects in code, named and nested as
/// the scripts look them up, with the references that the editor would have set, and runs frames.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Set by Title. While this Animator exists, Wait fades Img_TitleStart in, and nFade counts the
    /// frames of that fade.
    /// </summary>
    static Animator AniTitle;
    static Image Img_TitleStart;
    static int nFade;

    /// <summary>
    /// Clears the scene before, sets each "KEY=N" with PlayerPrefs.SetInt, then creates the scene
    /// and runs its first frame.
    /// </summary>
    public static void Load(string strScene, params string[] arrSetting)
    {
        SceneManager.LoadScene(strScene);
        // This frame runs before anything is built, so if the load is still pending, the
        // end-of-frame step in Host.Frame that removes every root cannot take the new objects with
        // it.
        Host.Frame();

        foreach (string strSetting in arrSetting)
        {
            string[] arrPart = strSetting.Split('=');
            // A setting with no '=' makes arrPart[1] throw, and a value that is not a number
            // throws FormatException. The settings are stored before the objects are built,
            // because Awake methods such as ScGameData's read PlayerPrefs as their components are
            // added.
            PlayerPrefs.SetInt(arrPart[0], int.Parse(arrPart[1]));
        }

        if (strScene == "Title")
        {
            Title();
        }
        else if (strScene == "Play")
        {
            Play();
        }
        else if (strScene == "Shop")
        {
            Shop();
        }
        else
        {
            // This throws outside Main's try, so an unknown scene ends the program.
            throw new ArgumentException("no scene " + strScene);
        }

        // The first frame calls Start on every running behaviour and then Update.
        Wait(1);
    }

    /// <summary>
    /// Runs frames. While the title's Animator exists, it plays the title animation's one part
    /// that the script waits for: the start prompt fades in to alpha 1 over a second.
    /// </summary>
    public static void Wait(int nFrames)
    {
        for (int i = 0; i < nFrames; i++)
        {
            if (AniTitle != null)
            {
                nFade++;
                // Alpha is the frame count over 60, capped at 1: frame 30 gives 0.5, and frame 60
                // and later give 1.
                Img_TitleStart.color = new Color(1, 1, 1, Math.Min(1f, nFade / 60f));
            }

            Host.Frame();
        }
    }

    /// <summary>
    /// The object at a root's name and then children's names, inactive ones too; null when none.
    /// </summary>
    public static GameObject Find(string strPath)
    {
        // Only the first '/' splits the path. For "UIMenu/UIMenu/UIInterFace/tx_Score", the root
        // is the first root named "UIMenu", and Transform.Find walks "UIMenu/UIInterFace/tx_Score"
        // below it.
        string[] arrPart = strPath.Split('/', 2);
        // Roots are matched whether or not they are active, unlike GameObject.Find.
        GameObject objRoot = Host.Roots.Find(obj => obj.name == arrPart[0]);

        if (objRoot == null || arrPart.Length == 1)
        {
            return objRoot;
        }

        Transform found = objRoot.transform.Find(arrPart[1]);

        return found == null ? null : found.gameObject;
    }

    /// <summary>
    /// The two objects touch: each gets OnCollisionEnter2D with the other.
    /// </summary>
    public static void Hit(GameObject objFirst, GameObject objSecond)
    {
        // The first object gets its message first. Each side gets a Collision2D built from the
        // other's transform, which FishController checks for an ScNeedle.
        objFirst.SendMessage("OnCollisionEnter2D", new Collision2D(objSecond.transform));
        objSecond.SendMessage("OnCollisionEnter2D", new Collision2D(objFirst.transform));
    }

    static GameObject Make(string strName, GameObject objParent)
    {
        // Every object gets a RectTransform; Play's cast to RectTransform on the fish depends on
        // this.
        GameObject obj = new GameObject(strName, typeof(RectTransform));

        if (objParent != null)
        {
            // Setting the parent also takes the object out of the scene's roots.
            obj.transform.parent = objParent.transform;
        }

        return obj;
    }

    static T Make<T>(string strName, GameObject objParent) where T : Component, new()
    {
        return Make(strName, objParent).AddComponent<T>();
    }

    static void Title()
    {
        GameObject objTitle = Make("Title", null);
        objTitle.AddComponent<AudioSource>().enabled = false;
        ScTitle title = objTitle.AddComponent<ScTitle>();
        title.objTitle = Make("Logo", objTitle);
        // Only the Logo's Animator is kept, and it gates the fade in Wait; the Scroll's Animator
        // is not referenced again.
        AniTitle = title.objTitle.AddComponent<Animator>();
        title.objScroll = Make("Scroll", objTitle);
        title.objScroll.AddComponent<Animator>();
        Img_TitleStart = Make<Image>("Start", title.objScroll);
        title.objStart = Img_TitleStart.gameObject;
        title.Img_Start = Img_TitleStart;
        title.Img_Light = Make<Image>("Light", title.objScroll);
        title.objLobby = Make("Lobby", title.objScroll);
        // The counter is reset so that each load of Title fades the prompt from alpha 0.
        nFade = 0;

        for (int i = 0; i < 5; i++)
        {
            Make<Image>("Btn" + i, title.objLobby);
        }
    }

    static void Play()
    {
        // Each component of Data is awakened as it is added. AudioSource comes before ScSound
        // because ScSound.Awake fetches it with GetComponent.
        GameObject objData = Make("Data", null);
        objData.AddComponent<ScGameData>();
        objData.AddComponent<ScMission>();
        objData.AddComponent<AudioSource>();
        objData.AddComponent<ScSound>();
        objData.AddComponent<ScGameService>();
        objData.AddComponent<ScSceneChanger>();
        objData.AddComponent<UnityAdsHelper>();

        // ScPlayer's Awake runs here, so the references set on player below are there for Start
        // but not for Awake.
        ScPlayer player = Make<ScPlayer>("Player", null);
        Make<BoxCollider>("Needle", Make("line", player.gameObject));

        player.Img_PLine = Make<Image>("PLine", null);
        player.objPLine = player.Img_PLine.gameObject;
        Image Img_Needle = Make<Image>("PNeedle", player.objPLine);
        // If the resource is missing or not a Sprite, "as" leaves the sprite null.
        Img_Needle.sprite = Resources.Load("Image/UEquip/TNeedle1", typeof(Sprite)) as Sprite;
        player.objPNeedle = Img_Needle.gameObject;
        player.objPNeedle.AddComponent<BoxCollider2D>();
        player.objPNeedle.AddComponent<ScNeedleImg>().sprNeedle = Img_Needle;
        // FishController.OnCollisionEnter2D accepts only an object carrying ScNeedle, so the
        // hook's collisions come from PNeedle.
        player.objPNeedle.AddComponent<ScNeedle>();
        // Caught fish are moved under ScPlayer.gPlayer.objFishRotion.
        Make("FishRotion", player.objPNeedle);

        // Prefabs are kept out of the scene under an inactive holder.
        GameObject objPrefabs = Make("Prefabs", null);
        // Under an inactive holder, the prefabs' behaviours are neither awakened as they are added
        // nor run by frames. Instantiate makes the copies roots, active by their own flag, so only
        // the clones swim.
        objPrefabs.SetActive(false);
        // There are 21 prefabs: numbers 1 to 15 of arrFishNormal and 16 to 21 of arrFishBoss, with
        // number n at index n - 1.
        GameObject[] arrFish = new GameObject[21];

        for (int i = 0; i < arrFish.Length; i++)
        {
            // The "000" format gives "Fish001" for i = 0 and "Fish021" for i = 20.
            // FishController's Substring(4, Length - 11) turns the clone name "Fish003(Clone)"
            // into "003".
            arrFish[i] = Make("Fish" + (i + 1).ToString("000"), objPrefabs);
            ((RectTransform)arrFish[i].transform).sizeDelta = new Vector2(60 + 10 * i, 40 + 5 * i);
            arrFish[i].AddComponent<Image>();
            arrFish[i].AddComponent<BoxCollider>();
            arrFish[i].AddComponent<Rigidbody>();
            arrFish[i].AddComponent<BoxCollider2D>();
            arrFish[i].AddComponent<FishController>();
            GameObject objAnim = Make("Anim", arrFish[i]);
            objAnim.AddComponent<Animator>();
            objAnim.AddComponent<FishAnimEvent>();
        }

        GameObject objSpawner = Make("FishSpawner", null);
        // The Canvas child must exist before FishSpawner is added, because its Awake looks it up
        // with transform.Find.
        Make("Canvas", objSpawner);
        // The prefabs are assigned after Awake; they are first used in SpawnFish from Update.
        objSpawner.AddComponent<FishSpawner>().fishPrefabs = arrFish;

        // Two nested objects named UIMenu are made, so paths start "UIMenu/UIMenu/UIInterFace".
        GameObject objInterFace = Make("UIInterFace", Make("UIMenu", Make("UIMenu", null)));
        Make<Text>("tx_Score", objInterFace);
        Make<Image>("Img_Life", objInterFace);
        Make<Text>("tx_Mission", objInterFace);
        GameObject objShadow = Make("Mission_Shadow", objInterFace);

        // This makes tx_Mission0 to tx_Mission2 beside tx_Mission, and Shadow0 to Shadow2 under
        // Mission_Shadow.
        for (int i = 0; i < 3; i++)
        {
            Make<Text>("tx_Mission" + i, objInterFace);
            Make<Image>("Shadow" + i, objShadow);
        }

        Make<Text>("tx_Stage", objInterFace);
        Make("Mission_Fish", objInterFace);
        player.tx_Gold = Make<Text>("tx_Gold", objInterFace);

        player.objGameOver = Make("GameOver", null);
        // GameOver is inactive, so the ScGameOver added next is not awakened and gGameOver stays
        // unset until GameOver is activated.
        player.objGameOver.SetActive(false);
        player.objGameOver.AddComponent<ScGameOver>().objFishClose = Make<Image>("FishClose", player.objGameOver).gameObject;
        player.Img_Timer = Make<Image>("Img_Timer", player.objGameOver);
        Make<ScShopScale>("FishArea", player.objGameOver);
        Make<ScShopScale>("Text", player.objGameOver);
        player.objGameOver2 = Make("GameOver2", null);
        player.objGameOver2.SetActive(false);

        player.UICamera = Make<Camera>("UICamera", null);
        player.UICamera.depth = 1;
        player.UICamera.transform.localPosition = new Vector3(0, 0, -10);
        player.objSound = Make("Sound", null);
        Make("Flow", null);
    }

    static void Shop()
    {
        Make<ScShopBtnScale>("Btn", null);
        Make<ScShopScale>("Text", null);
        // The delay is set after Awake, so it is in place for Start and later.
        Make<ScShopShake>("Shake", null).fDelayTime = 0.8f;
        Make<ScShopUpdown>("Updown", null);
    }
}
