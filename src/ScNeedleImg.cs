/*
 * Loads the nine hook sprites once and shows the one chosen by the saved nFishingRod value, which
 * must be 0 to 8; ScNeedle reads _spr when it cycles hooks.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScNeedleImg : MonoBehaviour {

    public static ScNeedleImg gNeedleImg;
    int nFishRod;
    public Image sprNeedle;

    public Sprite[] _spr;

    // Use this for initialization
    void Start () {
        gNeedleImg = this;
        nFishRod = PlayerPrefs.GetInt("nFishingRod");
        _spr = new Sprite[9];
        for(int i = 0; i < _spr.Length; ++i) {
            _spr[i] = Resources.Load("Image/UEquip/TNeedle" + (i + 1), typeof(Sprite)) as Sprite;
        }
        sprNeedle.sprite = _spr[nFishRod];
    }

    void Update () {
		
	}
}
