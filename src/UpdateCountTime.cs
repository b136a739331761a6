/*
 * Counts down once per second from timeBegin when the parent CanvasGroup is fully opaque at Start,
 * then loads the level through UIRunChoice.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateCountTime : MonoBehaviour
{
    public GameObject parentMe;
    public int timeBegin=3;

    private Text myText;

    void Start()
    {
        myText = GetComponent<Text>();
        if (parentMe.GetComponent<CanvasGroup>().alpha>=1)
        {

            // Call the UpdateValueCount function every 1 second
            InvokeRepeating("UpdateValueCount", 1f, 1f);
        }
        
    }

    public void UpdateValueCount()
    {
        timeBegin--;

        // With timeBegin 3 the text shows 2, 1 and 0, and the fourth tick cancels the repeat and
        // loads.
        if (timeBegin >= 0)
        {
            myText.text = timeBegin.ToString();

        }

        else
        {
            CancelInvoke("UpdateValueCount");
            GameObject.FindObjectOfType<UIRunChoice>().LoadMyLevel();
        }
    }
}
