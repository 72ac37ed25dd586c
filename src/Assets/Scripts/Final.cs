/*
 * On start, runs pageEffect.FadeOut and sets the character to level 66 and step 4. MainMenu marks
 * the menu ad as due and opens the Menu scene from Final.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Final : MonoBehaviour
{

    public Charachter currentCharacter;
    public PageEffect pageEffect;

    // Use this for initialization
    void Start()
    {
        pageEffect.FadeOut();
        currentCharacter.Level = 66;
        currentCharacter.Step = 4;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void MainMenu()
    {
        pageEffect.CurrentScene = "Final";
        pageEffect.SceneName = "Menu";
        Menu.ShowAd = true;
        pageEffect.OpenScene();
    }
}
