/*
 * Tests the game rules and their edge cases: path generation, particle pools, court unlocks,
 * back-key routing, UI pages, stat display and the pool of labels above the player. Each test
 * first calls cScene.Build and then reaches the managers through the cMasterManager singleton, so
 * each test relies on that shared state. Host advances frames and injects key presses. The page
 * tests change a field and then call cScene.Reopen, so the asserted text or active state reflects
 * the new value.
 */
using System;
using UnityEngine;
using Xunit;
using ElneRex.UI;

/// <summary>
/// The rules, branches and error paths that the jobs rest on, through the start's scene.
/// </summary>
public class RuleTests
{
	/// <summary>
	/// A back-button listener registered before the title page opens; it only counts presses and
	/// returns true, so the test can see whether the back key reached it.
	/// </summary>
	class cOlderListener : IUIBackButtonListener
	{
		public int m_Presses;

		public bool BackButtonPressed()
		{
			m_Presses++;
			return true;
		}
	}

	/// <summary>
	/// Fetches the singleton on every access instead of caching it.
	/// </summary>
	static cMasterManager Master { get { return cMasterManager.GetInstance(); } }

	/// <summary>
	/// Gives the item through the store only if the player does not already own it, so a repeated
	/// call for the same id adds no extra copy.
	/// </summary>
	static void Give(string itemId)
	{
		Master.m_StoreManager.GiveItemForFreeIfNotOwned(itemId, "Test", false, false);
	}

	[Fact]
	public void PathBalancesForcedStepsAndNeverPutsARunnerOnTheFirstStep()
	{
		cScene.Build();
		cPathManager path = Master.m_PathManager;
		// Forcing right with 20 runners must still give a path that ends in a valid lane, and it
		// must fail once the number of passes is zero.
		path.m_ForceDirection = cPathManager.eForceDirection.FORCE_RIGHT;
		Master.m_DifficultyManager.m_RunDifficulty.m_NumberOfRunners = 20;
		path.GenerateNewPath();
		string directions = "";
		for(int i = 0; i < path.GetNumberOfSteps(); ++i)
		{
			directions += path.GetStepDirection(i) == cPathManager.ePathDirection.RIGHT ? "R" : "L";
		}
		// The forced direction fills only the first three steps; the remaining five alternate.
		Assert.Equal("RRRLRLRL", directions);
		Assert.False(path.m_CurrentPath[0].spawnRunner);
		// Seven of the eight steps spawn a runner, and the first step is always left empty.
		Assert.Equal(7, path.m_CurrentPath.FindAll(step => step.spawnRunner).Count);
		Assert.Equal(0.0f, path.GetLengthPosition());
		Assert.Equal(1, path.GetFinalLane());

		// Ten increases on an eight-step path show that the current step stops at the last index,
		// 7, rather than running past it.
		for(int i = 0; i < 10; ++i)
		{
			path.IncreaseStep();
		}
		Assert.Equal(7, path.GetCurrentStep());

		Master.m_DifficultyManager.m_RunDifficulty.m_NumberOfPasses = 0;
		// With zero passes, generating a path throws an OverflowException, so a caller has to keep
		// the pass count above zero.
		Assert.Throws<OverflowException>(() => path.GenerateNewPath());
	}

	[Fact]
	public void FireLevelsClampAndEachLevelCyclesItsThreeInstances()
	{
		cScene.Build();
		cParticlesManager particles = Master.m_ParticlesManager;
		// Each fire level keeps three instances and hands them out in turn, so the fourth
		// activation returns the first one again.
		cParticle first = particles.SetActive(cParticle.ePFX.ON_FIRE, true);
		Assert.Equal("OnFire0(Clone)", first.name);
		particles.SetActive(cParticle.ePFX.ON_FIRE, true);
		particles.SetActive(cParticle.ePFX.ON_FIRE, true);
		Assert.Same(first, particles.SetActive(cParticle.ePFX.ON_FIRE, true));

		// A multiplier count of 9 is above the highest fire level, so both the moving and the
		// stationary effects clamp to level 3.
		Master.m_MultiplierManager.m_MultiplierCount = 9;
		Assert.Equal("OnFire3(Clone)", particles.SetActive(cParticle.ePFX.ON_FIRE, true).name);
		Assert.Equal("OnFireStationary3(Clone)", particles.SetActive(cParticle.ePFX.ON_FIRE_STATIONARY, true).name);
	}

	[Fact]
	public void FootstepsReuseTheirRingAndFollowTheEquippedCourt()
	{
		cScene.Build();
		cParticlesManager particles = Master.m_ParticlesManager;
		// Eleven footsteps are placed at z 0 to 10, and the wood footstep that Find returns is the
		// one placed at z 10.
		for(int i = 0; i < 11; ++i)
		{
			particles.SetActive(cParticle.ePFX.FOOTSTEP, true, new Vector3(0.0f, 0.0f, i));
		}
		Assert.Equal(10.0f, particles.transform.Find("FootstepWood(Clone)").position.z);

		Give("court_concrete");
		Master.m_PitchManager.EquipPitch("court_concrete");
		// The footstep prefab only changes to the new court after a frame has run.
		Host.RunFrame(0.1f);
		Assert.Null(particles.transform.Find("FootstepWood(Clone)"));
		Assert.NotNull(particles.transform.Find("FootstepConcrete(Clone)"));
	}

	[Fact]
	public void CourtsUnlockByCharacterCountAndAnUnownedCourtIsNotEquipped()
	{
		cScene.Build();
		cPitchManager pitches = Master.m_PitchManager;
		// Equipping a court the player does not own leaves the hardwood court equipped.
		pitches.EquipPitch("court_concrete");
		Assert.Equal("court_hardwood", pitches.m_EquippedPitch.m_SoomlaID);

		Give("character_red_rockets");
		Give("character_blue_comets");
		// Owning two characters unlocks two courts and grants one concrete court, but the third
		// court stays locked.
		Assert.Equal(2, pitches.GetNumUnlockedPitches());
		Assert.Equal(1, Master.m_StoreManager.GetItemBalance("court_concrete"));
		Assert.False(pitches.m_Pitches[2].m_Unlocked);
	}

	[Fact]
	public void BackKeyGoesOnToOlderListenersWhileAListedPageIsActive()
	{
		cScene scene = cScene.Build();
		cOlderListener older = new cOlderListener();
		Master.m_BackButtonManager.RegisterBackButton(older);
		cScene.Reopen(scene.m_TitlePage);
		scene.m_Credits.gameObject.SetActive(true);
		Host.PressKey(KeyCode.Escape);
		Host.RunFrame(0.1f);
		// While the credits page is active, the back key passes on to the older listener and does
		// not request a quit.
		Assert.Equal(1, older.m_Presses);
		Assert.False(Host.QuitRequested);
	}

	[Fact]
	public void ScreensKeepTheirPlaceholderOrHideWhenThereIsNothingToShow()
	{
		cScene scene = cScene.Build();
		// With nothing to continue, the text keeps its "Temp" placeholder and the unlock page
		// stays hidden.
		Assert.Equal("Temp", scene.m_ContinueText.m_Text.text);
		Assert.False(scene.m_CharacterUnlocked.gameObject.activeSelf);

		cScene.Reopen(scene.m_SuggestedPurchase);
		Host.RunFrame(0.1f);
		Assert.Equal(1, scene.m_SuggestedPurchase.m_CharacterPrefabContainer.childCount);
		foreach(cCharacterManager.cCharacterItem character in Master.m_CharacterManager.m_Characters)
		{
			Give(character.m_SoomlaID);
		}
		cScene.Reopen(scene.m_SuggestedPurchase);
		// Once every character is owned, there is nothing left to suggest, so the purchase page
		// hides itself.
		Assert.False(scene.m_SuggestedPurchase.gameObject.activeSelf);

		// With no prefab container, the unlock page can still be activated.
		scene.m_CharacterUnlocked.m_CharacterPrefabContainer = null;
		scene.m_CharacterUnlocked.gameObject.SetActive(true);
		Assert.True(scene.m_CharacterUnlocked.gameObject.activeSelf);
	}

	[Fact]
	public void StatsWithoutTweakablePointsUseTheirOwnMultipliers()
	{
		cScene scene = cScene.Build();
		Master.m_PlayerSave.GetSaveData().SetStat(cSaveDataComponent_Player.eStats.LEVELS_COMPLETED, cSaveDataComponent_Player.eStatType.RUN_STAT, 2.0f);
		Master.m_PlayerSave.GetSaveData().SetStat(cSaveDataComponent_Player.eStats.PLAYER_SCORE, cSaveDataComponent_Player.eStatType.RUN_STAT, 7.0f);
		scene.m_GoldShots.m_StatToDisplay = cSaveDataComponent_Player.eStats.LEVELS_COMPLETED;
		cScene.Reopen(scene.m_GoldShots);
		// Levels completed are displayed multiplied by ten, so 2 shows as "20"; the score uses a
		// multiplier of one, so 7 shows as "7".
		Assert.Equal("20", scene.m_GoldShots.m_Text.text);
		scene.m_GoldShots.m_StatToDisplay = cSaveDataComponent_Player.eStats.PLAYER_SCORE;
		cScene.Reopen(scene.m_GoldShots);
		Assert.Equal("7", scene.m_GoldShots.m_Text.text);
	}

	[Fact]
	public void SecondaryStateEnablesAndACompletedDayLeavesTheObject()
	{
		cScene scene = cScene.Build();
		scene.m_EnableOnState.m_EnableOnSecondaryState = cGameManager.eState.TITLE_SCREEN;
		cScene.Reopen(scene.m_EnableOnState);
		Assert.True(scene.m_EnableOnState.m_ObjectToEnable.activeSelf);

		scene.m_EnableOnState.m_bDayCompleted = true;
		scene.m_EnableOnState.m_ObjectToEnable.SetActive(false);
		// A completed day leaves the target object inactive even when the state matches.
		cScene.Reopen(scene.m_EnableOnState);
		Assert.False(scene.m_EnableOnState.m_ObjectToEnable.activeSelf);
	}

	[Fact]
	public void LabelPoolRunsOutAndIgnoresOutOfRangeIndices()
	{
		cScene scene = cScene.Build();
		cAbovePlayerNumberManager numbers = Master.m_AbovePlayerNumberManager;
		for(int i = 0; i < numbers.m_Texts.Length; ++i)
		{
			numbers.ShowText(scene.m_Obstacle, "1");
			Host.RunFrame(0.1f);
		}
		// Once every label is in use, ShowText returns -1, and handing back -1 or an index one
		// past the end is ignored, so every label stays active.
		Assert.Equal(-1, numbers.ShowText(scene.m_Obstacle, "1"));
		numbers.TakeBackNumber(-1, true);
		numbers.TakeBackNumber(numbers.m_Texts.Length, true);
		Assert.All(numbers.m_Texts, text => Assert.True(text.gameObject.activeSelf));
	}
}
