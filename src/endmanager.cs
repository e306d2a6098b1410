using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class endmanager : MonoBehaviour
{
    public Text score;
    public Text high_score;
    // Start is called before the first frame update
    void Start()
    {
        // Both values default to 0 when no game has been played yet.
        score.text = "Your score:" + PlayerPrefs.GetInt("score", 0).ToString();
        high_score.text = "High score:" + PlayerPrefs.GetInt("high_score", 0).ToString();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Loads the menu by scene name, so the name must match the build settings.
    /// </summary>
    public void back_to_menu()
    {
        SceneManager.LoadScene("menuscene");
    }

}
