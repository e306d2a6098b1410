/*
 * Runs a play session: each frame it shows the score s in a text field and spawns a monster at
 * height 6 every two seconds; gameover stores the score, raises the saved high score if beaten,
 * and loads the end scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;

public class gamemaneger : MonoBehaviour
{
    public GameObject Monster;
    AudioSource audioSource;
    public Text tt;
    float time;
    float playTime; 
    /// <summary>
    /// Assigned in Start, so it is null until then.
    /// </summary>
    public static gamemaneger Instance;
    public int s;
    // Start is called before the first frame update
    void Start()
    {
        s = 0;
        audioSource = GetComponent<AudioSource>();
        time = 0;
        Instance = this;
        playTime = 0;
    }

    // Update is called once per frame
    void Update()
    {
        tt.text = s.ToString();
        time += Time.deltaTime;
        playTime += Time.deltaTime;
        if (time > 2)
        {
            Vector2 v;
            v.x = UnityEngine.Random.Range(8f, -8f);
            v.y = 6;
            Instantiate(Monster, v, Quaternion.identity);
            time = 0;
        }
    }

    
    public void ChangeTomenuscence()
    {
        SceneManager.LoadScene("menuscene");
    }

    public void gameover()
    {
        // An equal score leaves the stored high score unchanged.
        if (s > PlayerPrefs.GetInt("high_score",0))
        {
            PlayerPrefs.SetInt("high_score", s);
        }
        PlayerPrefs.SetInt("score", s);
        SceneManager.LoadScene("end");
    }
}
