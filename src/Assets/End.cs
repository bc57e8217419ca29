using UnityEngine;

public class End : MonoBehaviour
{
    public GameObject fxp;
    public GameObject end;
    public GameObject audioEnd;

    private void OnTriggerEnter2D(Collider2D other)
    {
        string biao = other.tag;
        if(biao == "master")
        {
            fxp.SetActive(false);
            end.SetActive(true);
            audioEnd.GetComponent<AudioSource>().enabled = false;

        }
    }

}
