/*
 * Destroys this object's parent GameObject, with this object, when DestroyFish is called.
 */
using UnityEngine;

public class FishAnimEvent : MonoBehaviour
{

    public void DestroyFish()
    {
        Destroy(transform.parent.gameObject);

    }



}
