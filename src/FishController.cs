using UnityEngine;

/// <summary>
/// Swims its fish to and fro across the canvas until it touches the hook, then hangs on it.
/// </summary>
public class FishController : MonoBehaviour
{
    public float fSpeed;

    void Start()
    {
        fSpeed = Random.Range(-150f, 150f);
    }

    void Update()
    {
        Vector3 vPos = transform.localPosition;

        // Turns back at the canvas edges, 360 units either side of the centre.
        if ((vPos.x > 360 && fSpeed > 0) || (vPos.x < -360 && fSpeed < 0))
        {
            fSpeed = -fSpeed;
        }

        transform.localPosition = new Vector3(vPos.x + fSpeed * Time.deltaTime, vPos.y, vPos.z);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (!enabled || collision.transform.GetComponent<ScNeedle>() == null)
        {
            return;
        }

        // Hangs under the hook, named as ScPlayer.SommerMission names the targets
        // ("Fish003(Clone)" becomes "003"), and leaves room for another fish.
        enabled = false;
        transform.parent = ScPlayer.gPlayer.objFishRotion.transform;
        transform.localPosition = Vector3.zero;
        name = name.Substring(4, name.Length - 11);
        FishSpawner.gFishSpawner.nCount--;
    }
}
