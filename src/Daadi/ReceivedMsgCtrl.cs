using Daadi.Services;
using UnityEngine;

namespace Daadi
{
    public class ReceivedMsgCtrl : IReceivedMsgCtrl
    {
        #region IReceivedMsgCtrl
        
        /// <summary>
        /// Accepts every data type and payload and ignores them all.
        /// </summary>
        public  void HandleReceviedMsg(int dataType, string data)
        {
           
        }

        #endregion
    }
}
