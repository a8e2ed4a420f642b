/*
 * Tests of the NPC's quest offer, the pet's experience and levels, and the pet's choice of target.
 * Each test reads state straight from components such as QuestManager, PetExperience and
 * BehaviourController. Two of them build a second Commands on the same folder to check what was
 * saved.
 */
using UnityEngine;
using Xunit;

public class CreatureTests : Play
{
	[Fact]
	public void TheNPCOffersItsFirstAvailableQuest()
	{
		QuestManager quests = Get<QuestManager>("Quests");
		Do("wait 1");
		// The quest button shows after one second, and a click on the NPC opens the panel with the
		// first quest.
		Assert.True(Get("QuestButton").active);
		Do("send NPC OnClick");
		Assert.True(Get("NPCQuestPanel").active);
		Assert.Equal("Wolves", quests.offeredQuest.name);
		// A click with swords drawn opens no panel. Neither does a click on an angry NPC once the
		// swords are put away.
		Do("send InventoryScript GameMode", "off Hand", "on Swords", "send NPC OnClick");
		Assert.False(Get("NPCQuestPanel").active);
		Get<Health>("NPC").angry = true;
		Do("off Swords", "send NPC OnClick");
		Assert.False(Get("NPCQuestPanel").active);
	}

	[Fact]
	public void TakenAndDoneQuestsAreNotOffered()
	{
		QuestManager quests = Get<QuestManager>("Quests");
		// With quest 0 taken, quest 1 is offered. Once that quest is done too, the button hides
		// after the next wait.
		quests.quests[0].taken = true;
		Do("send NPC OnClick");
		Assert.Equal("Herbs", quests.offeredQuest.name);
		quests.quests[1].done = true;
		Do("wait 1.1");
		Assert.False(Get("QuestButton").active);
	}

	[Fact]
	public void PetExperienceLevelsTheCreatureUp()
	{
		PetExperience pet = Get<PetExperience>("Pet");
		Do("send Pet AddjustCurrentExperience 250");
		// 250 experience gives level 2 with 45 toward a threshold of 110. Damage becomes 10 + 2 *
		// 5 = 20 and max health 100 + 2 * 20 = 140. The bar width is 400 * 45 / 110, about
		// 163.636.
		Assert.Equal(2, pet.curLvl);
		Assert.Equal(110, pet.maxExp);
		Assert.Equal(45, pet.curExp);
		Assert.Equal(10 + 2 * 5, Get<BehaviourController>("Pet").attackDamage);
		Assert.Equal(100 + 2 * 20, Get<Health>("Pet").maxHealth);
		Assert.Equal("Lvl 2", Get<UILabel>("PetLevel").text);
		Assert.Equal(400 * 45 / 110f, Get("PetBar").transform.localScale.x, 3);
		// LostExp takes 2. The value survives a save and a new Commands on the same folder, giving
		// 43.
		Do("send Pet LostExp", "send Player SaveCharacterData");
		game = new Commands(folder);
		Assert.Equal(45 - 2, Get<PetExperience>("Pet").curExp);
		// Exploring is static and stays set for the rest of this test. While it is set, the bar
		// hides and experience stays at 43.
		TerrainLoader.Exploring = true;
		Do("send Pet AddjustCurrentExperience 10");
		Assert.False(Get("PetBar").active);
		Assert.Equal(43, Get<PetExperience>("Pet").curExp);
	}

	[Fact]
	public void PetLevelsNeedMoreThanTheThresholdAndStopAtThirty()
	{
		PetExperience pet = Get<PetExperience>("Pet");
		// Exactly 100 experience still leaves level 0. A huge gain stops at level 30, with
		// experience filled up to maxExp.
		pet.AddjustCurrentExperience(100);
		Assert.Equal(0, pet.curLvl);
		pet.AddjustCurrentExperience(1000000);
		Assert.Equal(30, pet.curLvl);
		Assert.Equal(pet.maxExp, pet.curExp);
	}

	[Fact]
	public void ThePetTargetsTheNearestAnimalAndAttacksIt()
	{
		// There is no target at 2.8 s but one at 3.1 s, and by then the animal is already hurt.
		Do("wait 2.8");
		Assert.True(Get<BehaviourController>("Pet").target == null);
		Do("wait 0.3");
		Assert.Same(Get("Animal").transform, Get<BehaviourController>("Pet").target);
		Assert.True(Health("Animal") < 100);
	}
}
