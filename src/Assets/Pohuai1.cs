using UnityEngine;

public class Pohuai1 : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        string biao = collision.tag;
        if (biao == "pao_dan")
        {
            GameHP.isZ--;

            Destroy(gameObject);
        }
    }
}
