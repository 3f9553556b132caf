/*
 * Makes the object pulse between scale 1 and about 1.1: Move raises Timer to 0.1, pauses 0.2
 * seconds, lowers it back to 0, pauses again, and sets the scale to 1 + Timer each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScShopBtnScale : MonoBehaviour
{
    public float Timer;

    public bool isSwitch;
    public bool isActive;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(Move());
        isActive = true;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Disabling the object stops its coroutines, so re-enabling restarts the pulse from scale 1;
    /// isActive skips the first enable, which Unity runs before Start.
    /// </summary>
    private void OnEnable()
    {
        if (isActive)
        {
            Timer = 0;

            isSwitch = false;

            gameObject.transform.localScale = Vector3.one;

            StartCoroutine(Move());
        }
    }

    public IEnumerator Move()
    {
        while (true)
        {
            if (Timer <= 0)
            {
                isSwitch = true;

                yield return new WaitForSeconds(0.2f);
            }
            else if (Timer >= 0.1f)
            {
                isSwitch = false;

                yield return new WaitForSeconds(0.2f);
            }

            if (!isSwitch)
            {
                Timer -= Time.deltaTime * 0.15f;
            }
            else
            {
                Timer += Time.deltaTime * 0.15f;
            }



            transform.localScale = new Vector3(1 + Timer, 1 + Timer, 1 + Timer);

            yield return null;
        }


    }

}
