/*
 * Runs the title screen in stages. Update waits for the start image to reach full alpha, then
 * drops the animators, starts the blinking prompt and allows input. btn_Start stops the blink
 * through isStart and scrolls the panel up. Once the scroll stops, the lobby buttons fade in and
 * the FishLogin scene loads. nCount first counts the lobby children and then serves as the fade
 * step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScTitle : MonoBehaviour {

    public GameObject objStart;
    public bool isStart;
    public bool isReady;
    public GameObject objTitle;
    public GameObject objScroll;
    public Image Img_Start;
    public Image Img_Light;
    int nScrollY = 0;
    public GameObject objLobby;
    public Image[] Img_btn;
    public int nCount;
    public Animator AniTitle;
    public Animator AniScroll;
    public float fAlpha;
    public bool isAlpha;
    public AudioSource WaterSound;
    public AudioClip PlayClip;

    void Start() {
        nScrollY = 0;
        Img_btn = new Image[5];
        // Expects objLobby to have exactly five children: more would overflow the array, and fewer
        // would leave nulls that StartAlpha would touch.
        foreach (Transform child in objLobby.transform) {
            Img_btn[nCount] = child.GetComponent<Image>();
            ++nCount;
        }
        nCount = 0;
        AniTitle = objTitle.GetComponent<Animator>();
        AniScroll = objScroll.GetComponent<Animator>();
        Img_Start.color = new Color(1,1,1,0);
        fAlpha = 1f;
        PlayClip = Resources.Load("Sound/Bubblecoinsgeteffect", typeof(AudioClip)) as AudioClip;
        WaterSound = GetComponent<AudioSource>();
    }

    void Update() {
        // After Destroy, Unity's null check on AniScroll reports null, so this block runs only
        // once.
        if(AniScroll != null) {
            if(Img_Start.color.a == 1) {
                Destroy(AniTitle);
                Destroy(AniScroll);
                StartCoroutine("ChangeAlpha");
                isReady = true;
            }
        }
    }

    public IEnumerator ChangeAlpha() {
        // Ramps fAlpha between 0 and 1 by 0.02 per frame, about 50 frames each way, starting
        // downward from 1; the light stays half a step brighter than the prompt.
        while(!isStart) {
            if (fAlpha <= 0)
            {
                isAlpha = true;
            }
            else if (fAlpha >= 1)
            {
                isAlpha = false;
            }
            if (isAlpha)
            {
                fAlpha += 0.02f;
            }
            else
            {
                fAlpha -= 0.02f;
            }
            Img_Light.color = new Color(1,1,1,0.5f + fAlpha);
            Img_Start.color = new Color(1, 1, 1, fAlpha);
            yield return null;
        }
    }

    public IEnumerator StartMenu() {
        while(objScroll.transform.localPosition.y <=1280) {
            nScrollY += 20;
            objScroll.transform.localPosition = new Vector3(0,nScrollY,0);
            // Clamps the scroll at 1280. nCount is 0 only until StartAlpha's first step, which
            // runs inside StartCoroutine, so the fade starts once.
            if (nScrollY >= 1280) {
                objScroll.transform.localPosition = new Vector3(0, 1280, 0);
                if (nCount == 0) {
                    StartCoroutine("StartAlpha");
                }
            }
            yield return null;
        }
    }

    public IEnumerator StartAlpha() {
        while (nCount <= 100)
        {
            for (int i = 0; i < Img_btn.Length; ++i) { 
                // Alpha reaches 1 at nCount 50, so the buttons fade in over about fifty frames.
                Img_btn[i].color = new Color(1, 1, 1, nCount*0.02f);
            }
            if(Img_btn[Img_btn.Length-1].color.a >= 1) {
                for (int i = 0; i < Img_btn.Length; ++i) {
                    Img_btn[i].color = new Color(1, 1, 1, 1f);
                }
                StartCoroutine(ChangeScene("FishLogin"));
            }
            ++nCount;
            yield return null;
        }
    }

    public void btn_Start() {
        if (!isReady) return;
        if(!isStart) {
            Img_Start.color = new Color(1,1,1,1);
            StartCoroutine("StartMenu");
            isStart = true;
            // Sound plays only when the saved nSound value is 0, which is also what PlayerPrefs
            // returns for a missing key.
            if(PlayerPrefs.GetInt("nSound") == 0) {
                WaterSound.enabled = true;
            }
        }
    }

    public IEnumerator ChangeScene(string str) {
        // The load call runs on the coroutine's first step, before the yield.
        SceneManager.LoadScene(str);
        yield return null;
    }

}
