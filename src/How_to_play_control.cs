using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;

/// <summary>
/// Spawns monsters every 2 seconds on the help screen as a demonstration, without scoring.
/// </summary>
public class How_to_play_control : MonoBehaviour
{
    float time;
    public GameObject Monster;
    // Start is called before the first frame update
    void Start()
    {
        time = 0;
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if (time > 2)
        {
            Vector2 v;
            // Reversed bounds still give an x between -8 and 8.
            v.x = UnityEngine.Random.Range(8f, -8f);
            v.y = 6;
            Instantiate(Monster, v, Quaternion.identity);
            time = 0;
        }
    }

    public void back_menu()
    {
        SceneManager.LoadScene("menuscene");
    }
}
