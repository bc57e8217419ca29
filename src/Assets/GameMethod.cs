/*
 * On the server at start, instantiates two 20-by-15 grids of kaka parented to ka and spawns each
 * on clients with NetworkServer.Spawn. The layout matches GameManger.Start: columns 0.5 apart from
 * x = -12 rightward and from x = 12 leftward, and rows from y = 2 downward.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;


[Obsolete]
public class GameMethod : NetworkBehaviour
{
    public GameObject kaka;
    public GameObject ka;
    Vector2 v2 = new Vector2(-12, 2);
    Vector2 v2d = new Vector2(12, 2);


    // Start is called before the first frame update
    void Start()
    {
        if (isServer)
        {
            Cmdsq();
        }
    }

    [Command]
    private void Cmdsq()
    {

        for (int i = 0; i < 20; i++)
        {
            for (int j = 0; j < 15; j++)
            {
                NetworkServer.Spawn(Instantiate(kaka, v2, transform.rotation, ka.transform));
                v2.y -= 0.5f;
            }
            // v2 and v2d are fields, so they are advanced in place, and y returns to 2 for each
            // column.
            v2.x += 0.5f;
            v2.y = 2;
        }

        for (int i = 0; i < 20; i++)
        {
            for (int j = 0; j < 15; j++)
            {
                NetworkServer.Spawn(Instantiate(kaka, v2d, transform.rotation, ka.transform));
                v2d.y -= 0.5f;
            }
            v2d.x -= 0.5f;
            v2d.y = 2;
        }
    }
}
