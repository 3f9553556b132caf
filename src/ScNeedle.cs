/*
 * Fits a hook's 2D box collider to its sprite, reports the first qualifying hit to ScPlayer, and
 * cycles the hook through nine looks. Start derives the hook number from the sprite name.
 * ChangeNeedle changes the collider shape and the sprite together, using the sprites that
 * ScNeedleImg loads in its Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScNeedle : MonoBehaviour {

    public static ScNeedle gNeedle;

    public BoxCollider2D thisbox;
    public bool IsNeedle;
    public int nCount;
    private Vector2[] vOffset = new Vector2[9] {
        new Vector2(20,38),new Vector2(20,38),new Vector2(-10,15),new Vector2(2,-1)
        ,new Vector2(23,28),new Vector2(1.5f,-66),new Vector2(1.5f,-66),new Vector2(1.5f,-89),new Vector2(1.5f,-89)
    };
    private Vector2[] vSize = new Vector2[9] {
        new Vector2(40,63),new Vector2(40,63),new Vector2(65,106),new Vector2(100,85)
        ,new Vector2(50,60),new Vector2(70,62),new Vector2(70,62),new Vector2(70,62),new Vector2(70,62)
    };
    public int nItemNumber;
	void Start () {
        gNeedle = this;
        thisbox = GetComponent<BoxCollider2D>();
        // Parses the character at index 7, the digit after the seven-letter TNeedle prefix, so
        // only hooks 1 to 9 fit the offset and size tables.
        nItemNumber = int.Parse(GetComponent<Image>().sprite.name.Substring(7, 1));
        // For ChangeNeedle, hook 3 gives 3, the fourth entry, and hook 9 gives 0, wrapping to the
        // first.
        nCount = nItemNumber % 9;
        thisbox.offset = vOffset[nItemNumber - 1];
        thisbox.size = vSize[nItemNumber - 1];
        transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
    }

    private void OnCollisionEnter2D(Collision2D collision) {
        if(collision.transform.name == "Flow") {
            ScPlayer.gPlayer.isFlow = true;
            return;
        }
        if (collision.transform.name == "Gold(Clone)") {
            return;
        }
        if (IsNeedle) {
            return;
        }
        // The latch and the disabled box stop later hits from counting again; Flow and gold are
        // filtered out before this point.
        IsNeedle = true;
        thisbox.enabled = false;
        ScPlayer.gPlayer.IsFishGet = true;
        ScPlayer.gPlayer.IsClick = false;
        
    }

    /// <summary>
    /// Cycles through all nine hooks from the one after the hook shown, wrapping back to the first
    /// after the ninth.
    /// </summary>
    public void ChangeNeedle() {
        thisbox.offset = vOffset[nCount];
        thisbox.size = vSize[nCount];
        GetComponent<Image>().sprite = ScNeedleImg.gNeedleImg._spr[nCount];
        ++nCount;
        if (nCount >= 9) nCount = 0;
    }
}
