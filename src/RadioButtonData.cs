/*
 * Binds one toggle to a pack id and label and joins it to a shared group, so only one button is on
 * at a time.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RadioButtonData : MonoBehaviour
{
    public int buttonId;
    [SerializeField] private TextMeshProUGUI radioBtnText;
    [SerializeField] private Toggle radioBtn;

    public void Init(int btnId, string displayText, ToggleGroup radioBtnGroup, Action onToggleValueChanged)
    {
        this.buttonId = btnId;
        radioBtnText.text = displayText;
        radioBtn.group = radioBtnGroup;
        // Each Init adds another listener, so a second Init on one button runs the callback twice.
        radioBtn.onValueChanged.AddListener(delegate
        {
            onToggleValueChanged(); 
        });
    }

    public bool IsRadioBtnClicked()
    {
        return radioBtn.isOn;
    }
}
