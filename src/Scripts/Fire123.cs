/*
 * Charge meter for a held button. While it is pressed, x rises by 0.01 per frame from 0 to 1, then
 * falls back to 0, and repeats. The value is copied into nslider and into the static ist, which
 * projectiles read as launch strength.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fire123 : Button
{

    public Slider nslider;
    public static float ist;


    float x = 0f;
    float phase = 0f;
    void Update()

    {

        if (IsPressed())
        {
            if (x <= 1 && phase == 0)
            {
                nslider.value = x;
                ist = x;
                x += 0.01f;
            }
            else if (x >= 1 && phase == 0)
            {
                phase = 1;
            }
            else if (x >= 0f && phase == 1)
            {
                nslider.value = x;
                ist = x;
                x -= 0.01f;


            }
            else if (x <= 0f && phase == 1)
            {
                phase = 0f;
            }

        }
        else
        {
            // Release resets x, phase and the slider but not ist, so ist keeps the last charge.
            phase = 0;
            nslider.value = 0f;
            x = 0f;


        }







    }
}
