using UnityEngine;

/// The quests, by name; opens the NPC quest panel with the offered one.
public class QuestManager : MonoBehaviour
{
	public Quest[] quests;
	public Quest offeredQuest;

	public Quest this[string questName]
	{
		get
		{
			foreach (Quest quest in quests)
			{
				if (quest.name == questName)
				{
					return quest;
				}
			}
			return null;
		}
	}

	void OnNPCQuest(Quest quest)
	{
		offeredQuest = quest;
		GameObject.FindWithTag("Settings").SendMessage("ShowQuestPanelNPC");
	}
}
