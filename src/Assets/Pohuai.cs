/*
 * Destroys itself and decrements GameHP.isD when hit by an object tagged "pao_dan".
 */
using UnityEngine;

public class Pohuai : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "pao_dan")
        {
            GameHP.isD--;

            Destroy(gameObject);
        }
    }
}
