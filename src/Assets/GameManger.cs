/*
 * At scene start, builds two 20-by-15 grids of qiang parented to kaka. It holds the static flags
 * isx and isy that other scripts read and write. Its public methods hide canvas, load scene 0, 1
 * or 2, or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManger : MonoBehaviour
{
    Vector2 v2 = new Vector2(-12, 2);
    Vector2 v2d = new Vector2(12, 2);
    public GameObject canvas;
    public GameObject qiang;
    public GameObject kaka;
    // Start is called before the first frame update
    void Start()
    {
        // Columns are 0.5 apart and run right from x = -12, while rows run down from y = 2, so
        // this grid spans x -12 to -2.5 and y 2 to -5. The second grid mirrors it from x = 12 down
        // to 2.5.
        for (int i = 0; i < 20; i++)
        {
            for (int j = 0; j < 15; j++)
            {
                Instantiate(qiang, v2, transform.rotation,kaka.transform);
                v2.y -= 0.5f;
            }
            v2.x += 0.5f;
            v2.y = 2;
        }

        for (int i = 0; i < 20; i++)
        {
            for (int j = 0; j < 15; j++)
            {
                Instantiate(qiang, v2d, transform.rotation, kaka.transform);
                v2d.y -= 0.5f;
            }
            v2d.x -= 0.5f;
            v2d.y = 2;
        }
        // Static fields outlive scene loads, so both flags are reset on every load.
        isx = 0;
        isy = 0;
    }


    public static float isx;
    public static float isy;

    public void Replay0()
    {
        canvas.SetActive(false);
    }

    public void Replay01()
    {
        SceneManager.LoadScene(0);
    }

    public void Replay1()
    {
        SceneManager.LoadScene(1);
    }

    public void Replay2()
    {
        SceneManager.LoadScene(2);
    }

    public void exit1()
    {
        Application.Quit();
    }
}
