/*
 * At scene start, disables each easy-level button whose index reaches the saved progress count in
 * PlayerPrefs.
 */
using UnityEngine;

public class Easy : MonoBehaviour
{
    public UnityEngine.UI.Button[] EasyButtons;

void Start()
    {
        int EasyReached = PlayerPrefs.GetInt("EasyReached", 1);

// Starting at 1 leaves button 0 untouched; with EasyReached 3, buttons 0 to 2 stay usable.
for (int i = 1; i < EasyButtons.Length; i++)
        {
            if (i >= EasyReached)
            {
                EasyButtons[i].interactable = false;
            }
        }
    }

void Update()
    {
    }
}
