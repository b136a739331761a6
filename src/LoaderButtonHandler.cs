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
    /// btnText is accepted but not used, so the label shown never changes.
    /// </summary>
    public void Assign(Action action, string btnText)
    {
        // Wrapped in a new delegate, so RemoveListener(action) would not remove it.
        button.onClick.AddListener(delegate { action(); });
    }
}
