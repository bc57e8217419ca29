/*
 * Launches one pooled projectile from Ps toward a point mirrored from Dren. While GameManger.isx
 * is 1 and canvas is hidden, Ps is re-aimed each physics step. If the projectile is inactive, it
 * is fired and isx drops to 0. Once isx is 0 and the projectile is inactive again, canvas is
 * shown.
 */
using UnityEngine;

public class AIgon : MonoBehaviour
{
    public GameObject PDan;
    private GameObject pdt;

    public GameObject Dren;
    public GameObject Ps;

    public GameObject canvas;

    private Vector3 v2wj;
    private Vector3 fsxl;
    private void Start()
    {
        pdt = Instantiate(PDan, transform.position, transform.rotation);
        pdt.SetActive(false);

    }

    private void FixedUpdate()
    {
        if(GameManger.isx == 1 && !(canvas.activeSelf))
        {
            v2wj = Dren.transform.position;
            // Reflects Dren's y through 9 (18 - y) with up to one unit of random jitter; e.g. y =
            // 3 gives about 15.
            v2wj.y = 18 - v2wj.y - UnityEngine.Random.Range(-1f, 1f);
            fsxl = v2wj - Ps.transform.position;
            Ps.transform.up = Quaternion.AngleAxis(135, Vector3.forward) * -fsxl;
            if(pdt.activeSelf == false)
            {
                pdt.SetActive(true);
                pdt.transform.position = Ps.gameObject.transform.position;
                pdt.transform.rotation = Ps.gameObject.transform.rotation;
                pdt.GetComponent<Rigidbody2D>().AddForce(fsxl.normalized * 1300);
                GameManger.isx = 0;
            }
        }

        if(GameManger.isx == 0 && pdt.activeSelf == false)
        {
            canvas.SetActive(true);
        }
    }
}
