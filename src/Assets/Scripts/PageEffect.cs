/*
 * Fires the FadeOut trigger on its animator and opens scenes: callers set SceneName and
 * CurrentScene first; OpenScene stores CurrentScene as Store.BackMenu, then loads SceneName alone.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PageEffect : MonoBehaviour
{
    public Animator pageAnimator;

    private string sceneName;
    private string currentScene;

    public string SceneName
    {
        get { return sceneName; }
        set { sceneName = value; }
    }

    public string CurrentScene
    {
        get { return currentScene; }
        set { currentScene = value; }
    }

    public void FadeOut()
    {
        pageAnimator.SetTrigger("FadeOut");
    }

    public void OpenScene()
    {
        Store.BackMenu = currentScene;
        SceneManager.LoadScene(sceneName, LoadSceneMode.Single);
    }
}
