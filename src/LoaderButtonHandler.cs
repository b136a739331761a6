using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.GraphicsBuffer;

public class LoaderButtonHandler : MonoBehaviour
{
    [SerializeField]
    private Button button;

    [SerializeField]
    private TextMeshProUGUI btnText;

    [SerializeField]
    public GameObject btnLoader;

    /// <summary>
    /// Labels the button; a click shows the loader, then runs the action.
    /// </summary>
    public void Assign(Action action, string btnText)
    {
        this.btnText.text = btnText;
        // Wrapped in a new delegate, so RemoveListener(action) would not remove it.
        button.onClick.AddListener(delegate { btnLoader.SetActive(true); action(); });
    }
}
