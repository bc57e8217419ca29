/*
 * Destroys itself and decrements GameHP.isZ when hit by an object tagged "pao_dan".
 */
using UnityEngine;

public class Pohuai1 : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "pao_dan")
        {
            GameHP.isZ--;

            Destroy(gameObject);
        }
    }
}
