using UnityEngine;

public class Pohuai : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        string biao = collision.tag;
        if (biao == "pao_dan")
        {
            GameHP.isD--;

            Destroy(gameObject);
        }
    }
}
