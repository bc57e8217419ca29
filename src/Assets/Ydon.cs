/*
 * A UI button that, while held, acts each physics step according to x. Values 1 and 2 slide rg2d
 * left or right at 2 units per second. Values 3 and 4 rotate ps about z by +60 or -60 degrees per
 * second.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ydon : Button
{
    public float x;
    public GameObject rg2d;
    private Vector3 v2s =  new Vector2(2,0);
    public GameObject ps;

    private void FixedUpdate()
    {
        if (IsPressed())
        {
            switch (x)
            {
                case 1:
                    rg2d.transform.position += v2s * -Time.fixedDeltaTime;
                    break;

                case 2:
                    rg2d.transform.position += v2s * Time.fixedDeltaTime;
                    break;

                case 3:

                    ps.transform.Rotate(Vector3.forward, 6 * 10 * Time.fixedDeltaTime);
                    break;

                case 4:

                    ps.transform.Rotate(Vector3.forward, -6 * 10 * Time.fixedDeltaTime);
                    break;

            }
        }
    }

}
