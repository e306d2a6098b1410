using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class sceneManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void startfunction()
    {
        // Scene names must match those in the build settings exactly.
        SceneManager.LoadScene("gamesence");

    }
    public void helpfunction()
    {
        SceneManager.LoadScene("How_to_play");
    }
}
