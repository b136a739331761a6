/*
 * Returns the local position of cellPositions[n] for cell n through the instance set in Awake;
 * GameManager places the pieces and the arrow with it.
 */
using UnityEngine;


namespace Games.Cysariopali
{
    public class CellPositions : MonoBehaviour
    {
        public static CellPositions instance;

        public GameObject[] cellPositions;
        void Awake()
        {
            instance = this;
        }

        public Vector3 GetCellPosition(int _cellNumber)
        {
            return cellPositions[_cellNumber].transform.localPosition;
        }
    }
}
