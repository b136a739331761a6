using System;

/// <summary>
/// What PopupWithSingleBtnCtrl.TogglePopup shows: title, description, the button's label and its
/// action.
/// </summary>
public class PopupStructure
{
    public string popupTitleTxt;
    public string popupDescriptionTxt;
    public string btnLabelTxt;
    public Action onBtnClick;
}
