using UnityEngine;

public class bulletcontrol : MonoBehaviour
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
        // Moves up a fixed 0.1 units per frame, so bullet speed depends on frame rate.
        v.y += 0.1f;
        tf.position = v;
    }
}
