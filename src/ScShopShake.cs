/*
 * Wobbles the object's z rotation between -12 and +12 degrees in bursts, then holds still for
 * three seconds. Shake swings Timer, counting each arrival at +12, and slows by 100 degrees per
 * second per count; after three counts it hands Timer to ShakeZero and waits. isActive stops the
 * first OnEnable, which runs before Start, from launching a duplicate Shake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class ScShopShake : MonoBehaviour
{
    public float Timer;
    public bool isSwitch;
    public int nTimerCount;
    public float fDelayTime;

    public bool isActive;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(Shake());
        isActive = true;
    }


    void OnEnable() {
        if (isActive)
        {
            isSwitch = false;
            Timer = 0;
            transform.localEulerAngles = Vector3.zero;
            StartCoroutine(Shake());
        }
    }
    
    public IEnumerator Shake()
    {
        yield return new WaitForSeconds(fDelayTime);
        while (true)
        {
            if (nTimerCount >= 3)
            {
               // ShakeZero brings a positive angle back to 0 during the 3-second pause.
               StartCoroutine(ShakeZero());
                nTimerCount = 0;
                yield return new WaitForSeconds(3.0f);
            }
             
           // From zero the swing rates are 500, 400 and 300 degrees per second for the three
           // rounds.
           if (Timer >= 12)
            {               
                isSwitch = true;
                nTimerCount++;
            }
            else if (Timer <= -12)
            {
                isSwitch = false;
            }
            
            if (isSwitch)
            {
                Timer -= Time.deltaTime * (500 - (nTimerCount * 100));
            }
            else
            {
                Timer += Time.deltaTime * (500 - (nTimerCount * 100));
            }
            transform.localEulerAngles = new Vector3(0, 0, Timer);

            yield return null;
        }
    }

    public IEnumerator ShakeZero()
    {
        while (Timer > 0)
        {
            // nTimerCount is already reset to 0 when this runs, so the return to zero moves at 500
            // degrees per second.
            Timer -=  Time.deltaTime * (500 - (nTimerCount * 100));
            transform.localEulerAngles = new Vector3(0, 0, Timer);


            if (Timer <= 0)
            {
                Timer = 0;
                transform.localEulerAngles = Vector3.zero;

            }

            yield return null;
        }
    }
}
