/*
 * Bobs the object's local y between 0 and -20 at 20 units per second, a two-second cycle,
 * restarting from zero each time it is re-enabled.
 */
using UnityEngine;
using System.Collections;

public class ScShopUpdown : MonoBehaviour
{
    public float Timer;
    public bool isSwitch;

    public bool isActive;

    void Start()
    {
        StartCoroutine(Move());
        isActive = true;
    }

    void OnEnable()
    {
        if (isActive)
        {
            isSwitch = false;
            Timer = 0;
            transform.localPosition = Vector3.zero;
            StartCoroutine(Move());

        }
    }

    public IEnumerator Move()
    {
       // A random delay of up to half a second staggers instances started together.
       float margin = Random.Range(0.0f, 0.5f);
        yield return new WaitForSeconds(margin);
        while (true)
        {
            // Starting at y 0 sets isSwitch, so the first move is downward.
            if (transform.localPosition.y >= 0)
             {
                isSwitch = true;
              }
            else if (transform.localPosition.y <= -20)
            {
               isSwitch = false;
             }
         
            if (isSwitch)
            {
                Timer -= Time.deltaTime * 20;
            }
            else
            {
                Timer += Time.deltaTime * 20;
            }
            transform.localPosition = new Vector3(0, Timer, 0);

            yield return null;
        }
    }

   
}
