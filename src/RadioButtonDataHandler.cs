using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AllGames.LivesFeature;

public class RadioButtonDataHandler : MonoBehaviour
{
    [SerializeField] private List<RadioButtonData> radioButtons;
    private LivesPacksInfo livesPackInfo;
    [SerializeField] private RadioButtonData packRadioBtn;
    private ToggleGroup radioGroup;

    public void SetRadioButtonsData(LivesPacksInfo livesPackInfo,Action OnToggleValueChanged)
    {
        this.livesPackInfo = livesPackInfo;
        radioGroup = GetComponent<ToggleGroup>();
        // A new pack list replaces the buttons of the last one.
        foreach (var oldButton in radioButtons)
            Destroy(oldButton.gameObject);
        radioButtons.Clear();
        // One button is cloned per pack, with the pack's id.
        foreach (var packInfo in livesPackInfo.packs)
        {
            RadioButtonData packData = Instantiate<RadioButtonData>(packRadioBtn,this.transform);
            packData.Init(packInfo.id, $"{packInfo.amount} Lives for {packInfo.price}", radioGroup, OnToggleValueChanged);
            // Keeps the cloned buttons in pack order under this transform.
            packData.transform.SetAsLastSibling();
            radioButtons.Add(packData);
        }       
    }

    /// <summary>
    /// Checks radioButtons in order and returns the first one that is on, or -1.
    /// </summary>
    public int GetSelectedOption(int packsCount)
    {
        for (int index = 0;index < packsCount; index++)
        {
            if (radioButtons[index].IsRadioBtnClicked())
            {
                Debug.Log("Button Id : " + radioButtons[index].buttonId);
                return radioButtons[index].buttonId;
            }
        }
        return -1;
    }
}
