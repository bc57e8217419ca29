/*
 * While held, rotates rg2d one degree per frame clockwise about its local z axis.
 */
using UnityEngine;
using UnityEngine.UI;

public class Right123 : Button
{

    public GameObject rg2d;   


    private void Update()

    {

        
        if (IsPressed())
        {

                rg2d.transform.Rotate(-Vector3.forward*1, Space.Self);
            
        }



    }
}
