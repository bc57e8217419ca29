/*
 * When an object tagged "master" enters this trigger, this hides fxp, shows end and disables the
 * AudioSource on audioEnd.
 */
using UnityEngine;

public class End : MonoBehaviour
{
    public GameObject fxp;
    public GameObject end;
    public GameObject audioEnd;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "master")
        {
            fxp.SetActive(false);
            end.SetActive(true);
            audioEnd.GetComponent<AudioSource>().enabled = false;

        }
    }

}
