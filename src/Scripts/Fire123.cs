using UnityEngine;
using UnityEngine.UI;

public class Fire123 : Button
{

    public Slider nslider;
    public static float ist;


    float x = 0f;
    float time = 0f;
    void Update()

    {

        if (IsPressed())
        {
            if (x <= 1 && time == 0)
            {
                nslider.value = x;
                ist = x;
                x += 0.01f;
            }
            else if (x >= 1 && time == 0)
            {
                time = 1;
            }
            else if (x >= 0f && time == 1)
            {
                nslider.value = x;
                ist = x;
                x -= 0.01f;


            }
            else if (x <= 0f && time == 1)
            {
                time = 0f;
            }

        }
        else
        {
            time = 0;
            nslider.value = 0f;
            x = 0f;


        }







    }
}
