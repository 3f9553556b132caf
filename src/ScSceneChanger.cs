/*
 * A coroutine that asks SceneManager to load a scene and then yields once; Awake sets
 * gSceneChanger.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScSceneChanger : MonoBehaviour
{
    public static ScSceneChanger gSceneChanger;

    void Awake()
    {
        gSceneChanger = this;
    }

    public IEnumerator ChangeScene(string strScene)
    {
        SceneManager.LoadScene(strScene);
        yield return null;
    }
}
