/*
 * A UI button that, while held, turns master to face the direction chosen by x (1 up, 2 down, 3
 * left, 4 right). It then moves master forward at 3 units per second each physics step; other
 * values of x do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bfx : Button
{

    public int x;
    public GameObject master;
    private int speed = 3;

    private void FixedUpdate()
    {
        if (IsPressed())
        {
            switch (x)
            {
                case 1:
                    master.transform.up = Vector3.up;
                    // Translating along Self up follows the facing just set, so each case moves
                    // master toward its own direction.
                    master.transform.Translate(Vector3.up * speed * Time.deltaTime, Space.Self);
                    break;

                case 2:
                    master.transform.up = -Vector3.up;
                    master.transform.Translate(Vector3.up * speed * Time.deltaTime, Space.Self);
                    break;

                case 3:
                    master.transform.up = -Vector3.right;
                    master.transform.Translate(Vector3.up * speed * Time.deltaTime, Space.Self);
                    break;

                case 4:
                    master.transform.up = Vector3.right;
                    master.transform.Translate(Vector3.up * speed * Time.deltaTime, Space.Self);
                    break;

            }
        }
    }
}
