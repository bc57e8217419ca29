using UnityEngine;

public class Master : MonoBehaviour
{
    public GameObject end;
    public Vector2 v2;

    // Start is called before the first frame update
    void Start()
    {
        gameObject.transform.position = v2;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Touching an outer wall shows the end object.
        if(collision.tag == "wai_qiang")
        {
            end.SetActive(true);
        }

    }
}
