/*
 * Resizes a background rectangle's width every frame to follow the length of this object's Text,
 * keeping the background's height.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class AutoScaleUILabel : MonoBehaviour
{
    public float widthStart;
    public float widthPerUnit;
    public RectTransform background;
    private Text myText;
    private float deltaWidth;
    void Start()
    {
        if (background == null)
        {
            // Without an assigned background, the parent's first child is used.
            background = transform.parent.transform.GetChild(0).GetComponent<RectTransform>();
        }
        if (this.myText == null)
        {
            this.myText = transform.GetComponent<Text>();
        }

    }

    void Update()
    {
        // Width grows linearly with the character count: widthStart 40, widthPerUnit 10 and
        // "Hello" give 40 + 10 × 5 = 90.
        this.deltaWidth = this.widthStart + (this.widthPerUnit * this.myText.text.Length);

        background.sizeDelta = new Vector2(this.deltaWidth, background.sizeDelta.y);

    }
}
