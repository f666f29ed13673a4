/*
 * Replaces a Text component's string with englishText on any system language other than Japanese.
 * It also applies englishFontSize there, unless that is zero, which keeps the designed size.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ローカライズ用テキスト
/// </summary>
public class TextLocalizer : MonoBehaviour
{
    [Multiline]
    public string englishText;
    public int	englishFontSize;

    void Start() 
    {
        Text text = GetComponent<Text>();
        
        if ( Application.systemLanguage != SystemLanguage.Japanese )
        {
            text.text = englishText;
            if ( englishFontSize != 0 )
            {
                text.fontSize = englishFontSize;
            }
        }
    }
}
