using System.Collections;
using System.Collections.Generic;
using UI;
using UnityEngine;
using UnityEngine.Events;

namespace Games.BharatRun
{
	public class LevelsCtrl : MonoBehaviour
	{
		/// <summary>
		/// Starts at LEVEL_TO_START and moves on after each level's duration; the last level stays.
		/// </summary>
		public void BeginLevelLoading(List<LevelInfo> levelsInfo)
		{
			levelsLinkedList = new LinkedList<LevelInfo>(levelsInfo);
			currentNode = FindNodeAtIndex(levelsLinkedList, LEVEL_TO_START);
			SetLevel(currentNode);
			switchLevelsCoroutine = StartCoroutine(SwitchLevels());
		}

		private IEnumerator SwitchLevels()
		{
			while (true)
			{
				yield return new WaitForSeconds(currentNode.Value.duration);
				if (currentNode.Next != null)
				{
					currentNode = currentNode.Next;
					SetLevel(currentNode);
				}
			}
		}

		/// <summary>
		/// LinkedList has no indexer, so reaching a level means walking nodes from one end. A list
		/// shorter than that ends on its last node.
		/// </summary>
		private LinkedListNode<LevelInfo> FindNodeAtIndex(LinkedList<LevelInfo> list, int level)
		{
			LinkedListNode<LevelInfo> node = list.First;
			for (int i = 0; i < level && node.Next != null; i++)
				node = node.Next;
			return node;
		}

		private void SetLevel(LinkedListNode<LevelInfo> currentLevelNode)
		{
			currentLevel = currentLevelNode.Value.level;
			new GameService().LogsCtrl.WriteLog(GameLogType.Level, level: currentLevel.ToString());
			OnLevelChanged.Invoke(currentLevelNode.Value);
		}

		public void StopSwitchLevels()
		{
			if (switchLevelsCoroutine != null)
				StopCoroutine(switchLevelsCoroutine);
		}

		/// <summary>
		/// Runs once, before the type's first use, for the static members below.
		/// </summary>
		static LevelsCtrl()
		{
			OnLevelChanged = new UnityEvent<LevelInfo>();
		}

		public SceneInfo sceneInfo;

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
