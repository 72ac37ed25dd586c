using UnityEngine;

/// <summary>
/// Only exposes helpItem for Inspector assignment; Start and Update are empty.
/// </summary>
public class HelpObject : MonoBehaviour
{
    public GameObject helpItem;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
