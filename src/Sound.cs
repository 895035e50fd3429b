using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stores the two sound sprites and the button, but does nothing with them yet.
/// </summary>
public class Sound : MonoBehaviour
{
    public Sprite soundOn, SoundOf;
    public Button soundButton;

    // Use this for initialization
    void Start()
    {



    }

    // Update is called once per frame
    void Update()
    {



    }

}
