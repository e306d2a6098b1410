/*
 * Moves the plane 0.15 units per frame for each held arrow key and fires a bullet from its
 * position while Space is held, at most once every 0.3 seconds.
 */
using UnityEngine;

public class planecontrol : MonoBehaviour
{
    Transform tf;
    float time;
    Vector2 v;
    public GameObject bullet;
    // Start is called before the first frame update
    void Start()
    {
        tf = GetComponent<Transform>();
        time = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // time counts seconds since the last shot; at 60 frames per second it passes 0.3 after
        // about 18 frames.
        time += Time.deltaTime;
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            v = tf.position;
            // Steps are fixed per frame, not scaled by deltaTime, so speed rises with frame rate.
            v.x -= 0.15f;
            tf.position = v;
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            v = tf.position;
            v.x += 0.15f;
            tf.position = v;
        }
        if (Input.GetKey(KeyCode.UpArrow))
        {
            v = tf.position;
            v.y += 0.15f;
            tf.position = v;
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            v = tf.position;
            v.y -= 0.15f;
            tf.position = v;
        }
        if (Input.GetKey(KeyCode.Space) && time > 0.3f)
        {
            time = 0;
            Fire();
        }
    }

    /// <summary>
    /// Moves left by 0.1, a smaller step than the arrow keys' 0.15.
    /// </summary>
    public void ButtonFunction()
    {
        v = tf.position;
        v.x -= 0.1f;
        tf.position = v;
    }
    public void Fire()
    {
        Instantiate(bullet, tf.position, Quaternion.identity);
    }
}
