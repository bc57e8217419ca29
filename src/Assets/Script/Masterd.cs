/*
 * Runs a networked player that shows its control canvas and tints itself and its pt child green
 * only for the local player, and mirrors the sprite's x scale. Calling fs hides the canvas for two
 * seconds and asks the server to spawn a forced projectile from pt. A "wai_qiang" trigger sets the
 * synced gm, whose hook shows shu on the owner's screen, or ying and the canvas elsewhere.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

[Obsolete] public class Masterd : NetworkBehaviour
{
    public GameObject shu;
    public GameObject ying;
    public GameObject canvas;
    /// <summary>
    /// As a SyncVar, server-side changes to gm are sent to clients, where fuh runs with the new
    /// value.
    /// </summary>
    [SyncVar(hook = "fuh")]
    public int gm = 0;
    public GameObject paoDan;
    public GameObject pt;   
    private string neid;
    private GameObject GameButtManage;

    void Start()
    {
        neid = netId + "";
        if (isLocalPlayer)
        { canvas.SetActive(true);
            GameButtManage = GameObject.Find("ButtonManger");
            GetComponent<SpriteRenderer>().material.color = Color.green;
           pt.GetComponent<SpriteRenderer>().material.color = Color.green;

        }

        // On the host the remote player is flipped; on a client its own player is flipped.
        if (isServer)
        {
            if (!isLocalPlayer)
            {
                gameObject.GetComponent<Transform>().localScale =new Vector3(-3.5f, 3.2f, 1);
            }

        }
        else
        {
            if (isLocalPlayer)
            {
                gameObject.GetComponent<Transform>().localScale =  new Vector3(-3.5f, 3.2f, 1);
            }
        }
       
    }

    public void fs()
    {
        canvas.SetActive(false);
        // ys re-enables the canvas after two seconds, spacing out shots.
        Invoke("ys", 2);
        CmdfS();
    }
    Vector3 patv3;
    [Command]
    public void CmdfS()
    {
        GameObject g = Instantiate(paoDan, transform.position, transform.rotation);
            g.transform.position = pt.transform.position;
            g.transform.rotation = pt.transform.rotation;
             // The launch direction is pt's right axis rotated 45 degrees, or 135 degrees for a
             // non-local player's command run on the server.
             patv3 = Quaternion.AngleAxis(45f, Vector3.forward) * g.transform.right;
        if (!isLocalPlayer)
        {
            patv3= Quaternion.AngleAxis(135f, Vector3.forward) * g.transform.right;

        }

        g.GetComponent<Rigidbody2D>().AddForce(patv3 * 1500f);

        NetworkServer.Spawn(g);     
            // The server destroys the spawned projectile after two seconds.
            Destroy(g,2);
       
    }


    void ys()
    {
        canvas.SetActive(true);
    }

   
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "wai_qiang")
        {
         gm=1;
        }
    }
    void fuh(int gmm)
    {
        if (isLocalPlayer)
        {
            if (gmm == 1)
            {
                shu.SetActive(true);
            }
             
        }
        else
        {
            if (gmm == 1)
            {
                canvas.SetActive(true);
                ying.SetActive(true);
            }
           
        }
    }
      public void stop02()
    {
        // GameButtManage is only set in Start for the local player, so it is null on other
        // instances.
        if (GameButtManage!=null)
        { GameButtManage.GetComponent<LobbyManger>().Stopc2();
        
        }
         
    }

}
