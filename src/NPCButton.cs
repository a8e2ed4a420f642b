/*
 * Shows an NPC's quest button only while one of its named quests is available, and on click passes
 * the first available quest to the QuestManager. Names are turned into Quest objects once in
 * Start, and a coroutine checks them again every second.
 */
using UnityEngine;
using System.Collections;

public class NPCButton : MonoBehaviour {
	
	public Health health;
	
	public UIWidget button;
	private QuestManager questManager;
	
	public string[] questNames;
	public Quest[] quests;
	
	void Start () {
		
		if(questManager == null){
			questManager = GameObject.FindWithTag("Quests").GetComponent<QuestManager>();
		}
		
		quests = new Quest[questNames.Length];
		for(int i = 0; i < questNames.Length; i++){		
			// quests keeps the order of questNames, so OnClick offers the earliest listed quest
			// that is available.
			quests[i] = questManager[questNames[i]];
		}
		
		StartCoroutine(UpdateQuestButton());
	}
	
	IEnumerator UpdateQuestButton () {
		while(true){ 

			var enabled = false;
			foreach(Quest q in quests){
				if(q.IsAvailabel()){ 
					enabled = true;
					break;
				}
			}
			button.gameObject.active = enabled;
			yield return new WaitForSeconds(1f);
		}
	}
	
	void OnClick() {
		// Clicks are ignored while the NPC is angry or while an object tagged Weapon is active.
		if(health != null && health.angry){ 
			return;
		}
		
		GameObject weapon = GameObject.FindGameObjectWithTag("Weapon");
		if (weapon != null && weapon.active){
			return;
		}
		
		foreach(Quest quest in quests){
			if(quest.IsAvailabel()){ 
				Debug.Log("Showing quest");
				questManager.SendMessage("OnNPCQuest", quest);
				break;
			}
		}
	}
}
