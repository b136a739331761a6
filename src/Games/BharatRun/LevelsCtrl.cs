using System.Collections;
using System.Collections.Generic;
using UI;
using UnityEngine;
using UnityEngine.Events;

namespace Games.BharatRun
{
	public class LevelsCtrl : MonoBehaviour
	{
		public void BeginLevelLoading(List<LevelInfo> levelsInfo)
		{
		}

		private IEnumerator SwitchLevels()
		{
			return null;
		}

		/// <summary>
		/// LinkedList has no indexer, so reaching a level means walking nodes from one end.
		/// </summary>
		private LinkedListNode<LevelInfo> FindNodeAtIndex(LinkedList<LevelInfo> list, int level)
		{
			return null;
		}

		private void SetLevel(LinkedListNode<LevelInfo> currentLevelNode)
		{
		}

		public void StopSwitchLevels()
		{
		}

		/// <summary>
		/// Runs once, before the type's first use, for the static members below.
		/// </summary>
		static LevelsCtrl()
		{
		}

		private LinkedList<LevelInfo> levelsLinkedList;

		private LinkedListNode<LevelInfo> currentNode;

		/// <summary>
		/// Static event, so listeners subscribe without holding a LevelsCtrl reference.
		/// </summary>
		public static UnityEvent<LevelInfo> OnLevelChanged;

		public static int currentLevel;

		private Coroutine switchLevelsCoroutine;

		private const int LEVEL_TO_START = 7;
	}
}
