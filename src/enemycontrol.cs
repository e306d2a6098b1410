using UnityEngine;

public class enemycontrol : MonoBehaviour
{
    Transform tf;
    Vector2 v;
    // Start is called before the first frame update
    void Start()
    {
        tf = GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        v = tf.position;
        // Falls 0.08 units per frame, so monster speed depends on frame rate.
        v.y -= 0.08f;
        tf.position = v;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "bullet")
        {
            // Scores before destroying, so each bullet hit adds exactly one point.
            gamemaneger.Instance.s++;
            Destroy(collision.gameObject);
            Destroy(gameObject);
        }
        // Either side of a plane collision can end the game, so gameover may run twice.
        if (collision.tag == "jet")
        {
            gamemaneger.Instance.gameover();
        }
    }

}
