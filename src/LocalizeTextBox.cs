/*
 * When the object starts, it replaces the text of its Text component with the English string set
 * on this component, unless the device language is Japanese.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizeTextBox : MonoBehaviour
{
    [Multiline]
    public string englishText;
    // Use this for initialization
    void Start()
    {
        // Needs a Text component on the same GameObject. GetComponent returns null without one,
        // and the next assignment would then throw.
        var text = GetComponent<Text>();
        if (Application.systemLanguage != SystemLanguage.Japanese)
        {
            text.text = englishText;

            if (englishText.Length > 0)
            {
                text.text = englishText;
            }

        }
    }
}
