using UnityEngine;

/// <summary>
/// Destroys bullets that reach it and ends the game on contact with a monster.
/// </summary>
public class collider : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "bullet")
        {
            Destroy(collision.gameObject);
        }
        if (collision.tag == "monster")
        {
            // Relies on gamemaneger.Start having set Instance in this scene.
            gamemaneger.Instance.gameover();
        }
    }
}
