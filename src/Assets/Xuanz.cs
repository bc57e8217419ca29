/*
 * Aims and fires one pooled paoDan instance. up2 and down2 nudge transform.up by x1 per call.
 * faShe launches the instance and sets isx to 1. Each frame, if the instance is inactive while isx
 * is 1, canvas is hidden.
 */
using UnityEngine;

public class Xuanz : MonoBehaviour
{
    public GameObject paoDan;
    private GameObject pdt;
    public GameObject canvas;

    private Vector3 patv3;

    public float x1 = 0.1f;
    private void Start()
    {
        pdt = Instantiate(paoDan, transform.position, transform.rotation);
        pdt.SetActive(false);
    }

    private void Update()
    {
        if (pdt.activeSelf == false && GameManger.isx == 1)
        {
            canvas.SetActive(false);
        }
    }

    public void up2()
    {
        Vector3 up = transform.up;
        // Setting transform.up normalizes the direction, so each call is an approximate rotation;
        // e.g. up (0, 1) with x1 0.1 becomes (0.1, 0.9), read back as about (0.11, 0.99).
        if(up.x<=0 && up.x >= -1)
        {
            up.x += x1;
            up.y -= x1;
            transform.up = up;
        }

        else if(up.x >= 0 && up.x <= 0.9f)
        {
            up.x += x1;
            up.y += x1;
            transform.up = up;
        }
    }

    public void down2()
    {
        Vector3 up = transform.up;
        if (up.x <= 0&& up.x >= -0.9f)
        {
            up.x -= x1;
            up.y += x1;
            transform.up = up;
        }

        else if (up.x >= 0 && up.x <= 1)
        {
            up.x -= x1;
            up.y -= x1;
            transform.up = up;
        }
    }

    public void faShe()
    {
        if (pdt.activeSelf == false)
        {
            pdt.SetActive(true);
            pdt.transform.position = gameObject.transform.position;
            pdt.transform.rotation = this.gameObject.transform.rotation;
            // Rotating right by 45 degrees about z sets the launch direction relative to the
            // current aim.
            patv3 = Quaternion.AngleAxis(45, Vector3.forward) * pdt.transform.right;
          
            pdt.GetComponent<Rigidbody2D>().AddForce( patv3 * 1300);

            GameManger.isx = 1;
        }
    }
}
