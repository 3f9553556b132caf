/*
 * Pulses this object's uniform scale in bursts of shrinking bounces, then settles and pauses
 * before the next burst. Scale runs forever, driving Timer up and down and counting each return to
 * zero; after the third count it starts ScaleOne to ease Timer back to zero and waits fTimer
 * seconds. isActive keeps the first OnEnable, which Unity runs before Start, from starting a
 * second copy of Scale.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ScShopScale : MonoBehaviour
{


    public float Timer;
    public bool isSwitch;
    public int nTimerCount;
    public float fDelayTime;
    public bool isActive;

    public float fSpeed;
    public float fScale;

    public float fTimer;

    void Start()
    {
        StartCoroutine(Scale());
        isActive = true;
        // These are set after Scale is launched, which works because Scale first yields on its
        // delay before reading them.
        if (this.name == "Text")
        {
            fSpeed = 5.0f;
            fTimer = 3.0f;
        }
        else if (this.name == "FishArea")
        {
            fSpeed = 4.0f;
            fScale = 0.2f;
            fTimer = 2.0f;
        }
    }

    void Update()
    {
    }

    void OnEnable()
    {
        if (isActive)
        {
            nTimerCount = 0;
            isSwitch = false;
            Timer = 0;
            transform.localEulerAngles = Vector3.zero;
            StartCoroutine(Scale());
        }
    }

    public IEnumerator Scale()
    {
        yield return new WaitForSeconds(fDelayTime);
        while (true)
        {
            // Reached one frame after the third return to zero; from rest the peaks go 0.6 then
            // 0.2, so each burst shows two visible bounces.
            if (nTimerCount >= 3)
            {
                StartCoroutine(ScaleOne());
                if (name == "FishArea")
                {
                    // Hides objFishClose during the pause; EYE shows it again one second later.
                    ScGameOver.gGameOver.objFishClose.SetActive(false);
                    StartCoroutine(EYE());
                }
                nTimerCount = 0;
                yield return new WaitForSeconds(fTimer);
            }

            if (Timer <= 0)
            {
                isSwitch = true;
                nTimerCount++;
            }
            else if (Timer >= 1 - (0.4f * nTimerCount))
            {
                isSwitch = false;
            }

            if (!isSwitch)
            {
                Timer -= Time.deltaTime * fSpeed;
            }
            else
            {
                Timer += Time.deltaTime * fSpeed;
            }

            // With fScale 0.2 the rest scale is 0.8 and the first peak is 1.4.
            transform.localScale = new Vector3(1 - fScale + Timer, 1 - fScale + Timer, 1 - fScale + Timer);


            yield return null;
        }
    }

    public IEnumerator ScaleOne()
    {
        while (Timer > 0)
        {
            Timer -= Time.deltaTime * 5;

            transform.localScale = new Vector3(1 - fScale + Timer, 1 - fScale + Timer, 1 - fScale + Timer);


            if (Timer <= 0)
            {
                Timer = 0;
                transform.localScale = new Vector3(1 - fScale, 1 - fScale, 1 - fScale);

            }

            yield return null;
        }
    }

    public IEnumerator EYE()
    {

        yield return new WaitForSeconds(1.0f);
        ScGameOver.gGameOver.objFishClose.SetActive(true);

    }


}
