/*
 * Reacts to trigger hits by the other object's tag. On "wai_qiang" it flips vertical velocity, and
 * on "shu_qiang" it flips horizontal velocity. On "pohuai_qiang" it hides itself and the other
 * object. On "poh2" it destroys both and sets GameManger.isy to 0.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;

[Obsolete]
public class Pao : NetworkBehaviour
{
    public Rigidbody2D rg;

    public float paoSleep = 1000f;

    private void Awake()
    {
    }

    private void FixedUpdate()
    {
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {

        string biao = collision.tag;

        if(biao == "wai_qiang")
        {
            y_bian();
        }
        else if (biao == "shu_qiang")
        {
            x_bian();
        }
        else if (biao == "pohuai_qiang")
        {
            gameObject.SetActive(false);
            collision.gameObject.SetActive(false);
        }
        else if (biao == "poh2" )
        {
            Cmdpz(collision.gameObject);
            Cmdpz(gameObject);

            Fiy();
        }
    }

    private void y_bian()
    {
        Vector2 velocity = rg.velocity;
        // Adds plus or minus 0.1 jitter after the flip; e.g. velocity (3, -4) becomes (3, about
        // 4).
        velocity.y = -velocity.y + UnityEngine.Random.Range(-0.1f, 0.1f);
        rg.velocity = velocity;
    }

    private void x_bian()
    {
        Vector2 velocity = rg.velocity;
        velocity.x = -velocity.x + UnityEngine.Random.Range(-0.1f, 0.1f);
        rg.velocity = velocity;
    }

    private void Fiy()
    {
        // Clearing isy lets Meigui fire its next volley once isx is 1 again.
        GameManger.isy = 0;
    }

    private void Cmdpz(GameObject gameObject)
    {
        Destroy(gameObject);
    }
}
