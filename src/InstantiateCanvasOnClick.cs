/*
 * Hooks this object's Button at startup so each click spawns a new copy of the canvas prefab at
 * the origin.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InstantiateCanvasOnClick : MonoBehaviour
{
    public GameObject canvasPrefab;
    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<Button>().onClick.AddListener(() => { ClickEvent(); });
    }
    void ClickEvent()
    {
        Instantiate(canvasPrefab, Vector2.zero, Quaternion.identity);
    }
}
