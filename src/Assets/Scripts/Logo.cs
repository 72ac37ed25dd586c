using UnityEngine;
using UnityEngine.SceneManagement;

public class Logo : MonoBehaviour
{
    private float timer = 0;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The Menu load fires once 3 seconds of frame time have accumulated.
        timer += Time.deltaTime;
        if (timer >= 3)
        {
            SceneManager.LoadScene("Menu", LoadSceneMode.Single);
        }
    }
}
