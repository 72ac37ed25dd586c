using UnityEngine;

/// <summary>
/// Only exposes objCoach for Inspector assignment; Start and Update are empty.
/// </summary>
public class Coach : MonoBehaviour
{
    public GameObject objCoach;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
