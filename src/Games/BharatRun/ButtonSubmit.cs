using UnityEngine;

namespace Games.BharatRun
{
    /// <summary>
    /// The purchase a shop button submits: the item's code and its button id.
    /// </summary>
    public class ButtonSubmit : MonoBehaviour
    {
        public string nameobj;

        public string codeItem;
    }
}
