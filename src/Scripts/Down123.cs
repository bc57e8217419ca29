/*
 * While the button is held, moves rg2d 0.03 units per frame down its local axis as long as its
 * world y stays above -3.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Down123 : Button
{

    public GameObject rg2d;


    private void Update()
    {
        if (IsPressed())
        {
            if (rg2d.transform.position.y > -3f)
            {
                rg2d.transform.Translate(-Vector3.up * 0.03f, Space.Self);
            }



        }

    }

}
