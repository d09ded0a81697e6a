/*
 * Each test changes game state through the master manager, the store, the save data or singletons
 * such as AdFrameworkInterface, then reopens a panel or steps Host.RunFrame and checks the
 * resulting texts, activity and transforms. Host keeps its behaviours, clips and pressed keys in
 * static fields, so tests cannot run in parallel. Within each RunFrame, Start and Update run
 * first, then playing clips advance, then pending destroys happen. A timed behaviour is therefore
 * tested by summing the deltaTimes passed in.
 */
using UnityEngine;
using Xunit;
using Soomla.Store;

// Every test builds the start's scene and drives the engine's one frame loop.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each job of the game's scripts, through the start's scene.
/// </summary>
public class JobTests
{
	static cMasterManager Master { get { return cMasterManager.GetInstance(); } }

	static void SetStat(cSaveDataComponent_Player.eStats stat, float value)
	{
		Master.m_PlayerSave.GetSaveData().SetStat(stat, cSaveDataComponent_Player.eStatType.RUN_STAT, value);
	}

	[Fact]
	public void NumberLabelsShowAboveObstaclesAndAreTakenBack()
	{
		cScene scene = cScene.Build();
		cAbovePlayerNumberManager numbers = Master.m_AbovePlayerNumberManager;
		int first = numbers.ShowText(scene.m_Obstacle, "3");
		Host.RunFrame(0.1f);
		int second = numbers.ShowText(scene.m_Obstacle, "5");
		Host.RunFrame(0.1f);
		Assert.Equal("3", numbers.m_Texts[first].text);
		Assert.True(numbers.m_Texts[first].gameObject.activeSelf);
		Assert.Equal(new Vector3(2.0f, 4.0f, 30.0f), numbers.m_Texts[second].transform.parent.localPosition);

		// With true the label goes at once, as the next assert shows; with false it stays up for a
		// while.
		numbers.TakeBackNumber(first, true);
		numbers.TakeBackNumber(second, false);
		Assert.False(numbers.m_Texts[first].gameObject.activeSelf);
		// Elapsed since the take-back: at 0.3 s the label is still shown, at 0.6 s it is gone, so
		// the delayed hide lands between the two.
		Host.RunFrame(0.3f);
		Assert.True(numbers.m_Texts[second].gameObject.activeSelf);
		Host.RunFrame(0.3f);
		Assert.False(numbers.m_Texts[second].gameObject.activeSelf);

		numbers.ShowText(scene.m_Obstacle, "7");
		Host.RunFrame(0.1f);
		numbers.GatherNumbers();
		Assert.DoesNotContain(numbers.m_Texts, text => text.gameObject.activeSelf);

		numbers.ShowTutorialArrow(new Vector3(1.0f, 0.0f, 20.0f));
		Assert.True(numbers.m_TutorialArrow.activeSelf);
		Assert.Equal(20.0f, numbers.m_TutorialArrow.transform.position.z);
		numbers.HideTutorialArrow();
		Assert.False(numbers.m_TutorialArrow.activeSelf);
	}

	[Fact]
	public void TitlePageBackKeyQuitsUnlessCreditsAreShown()
	{
		cScene scene = cScene.Build();
		scene.m_Credits.gameObject.SetActive(true);
		// A pressed key is seen only in the next RunFrame and dropped after it, since RunFrame
		// replaces m_KeysDown with the keys queued since the last frame.
		Host.PressKey(KeyCode.Escape);
		Host.RunFrame(0.1f);
		Assert.False(Host.QuitRequested);

		// The first Escape is gone by now, so it is pressed again for the second frame.
		scene.m_Credits.gameObject.SetActive(false);
		Host.PressKey(KeyCode.Escape);
		Host.RunFrame(0.1f);
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void CharacterUnlockedScreenShowsTheLastAwardedCharacter()
	{
		cScene scene = cScene.Build();
		Master.m_StoreManager.GiveItemForFreeIfNotOwned("character_purple_storm", "Test", false, false);
		cScene.Reopen(scene.m_CharacterUnlocked);
		Host.RunFrame(0.1f);

		Assert.Equal("Purple Storm", scene.m_CharacterUnlocked.m_TeamName.text);
		Transform character = scene.m_CharacterUnlocked.m_CharacterPrefabContainer.GetChild(0);
		// 5 is the index the stub's LayerMask table holds for "UI".
		Assert.Equal(5, character.gameObject.layer);
		Assert.Equal(150.0f, character.localScale.x);
		GameObject[] heads = character.GetComponent<cRandomiseHead>().m_Heads;
		Assert.Equal(new bool[] { false, true, false }, System.Array.ConvertAll(heads, head => head.activeSelf));
		Assert.Equal(1, character.childCount);
		// Instantiate names each clone after its source with "(Clone)" appended, which is how the
		// template copy is found.
		Assert.Equal(9, character.Find("AnimationTemplate(Clone)").childCount);
	}

	[Fact]
	public void ContinueTextTellsTheFailReasonWithTheTimeReward()
	{
		cScene scene = cScene.Build();
		Master.m_TweakablesManager.m_TimeRewardForContinue = 7.5f;
		Master.m_RunManager.SetFailedState(cRunManager.eFailState.FAIL_TIME);
		cScene.Reopen(scene.m_ContinueText);
		Assert.Equal("Out of time! Continue with 7.5 more seconds?", scene.m_ContinueText.m_Text.text);

		Master.m_RunManager.SetFailedState(cRunManager.eFailState.FAIL_SHOOTING);
		cScene.Reopen(scene.m_ContinueText);
		Assert.Equal("Missed the shot! Continue the run?", scene.m_ContinueText.m_Text.text);
	}

	[Fact]
	public void CreditsAreHeldAtTheTopForOneSecond()
	{
		cScene scene = cScene.Build();
		RectTransform credits = scene.m_Credits.m_RectTransform;
		credits.anchoredPosition = new Vector2(10.0f, 50.0f);
		scene.m_Credits.gameObject.SetActive(true);
		Assert.Equal(new Vector2(10.0f, 0.0f), credits.anchoredPosition);

		// Time summed over the frames is 0.6 s and 1.2 s, and both reset y to 0. At 1.3 s y stays
		// at 80, so the frame that crosses one second still holds and the next one lets go.
		for(int i = 0; i < 2; ++i)
		{
			credits.anchoredPosition = new Vector2(10.0f, 80.0f);
			Host.RunFrame(0.6f);
			Assert.Equal(0.0f, credits.anchoredPosition.y);
		}
		credits.anchoredPosition = new Vector2(10.0f, 80.0f);
		Host.RunFrame(0.1f);
		Assert.Equal(80.0f, credits.anchoredPosition.y);
	}

	[Fact]
	public void DisableAdsTextShowsTheRewardOrOneWhenNothingIsSynced()
	{
		cScene scene = cScene.Build();
		AdFrameworkInterface.GetInstance().SetRewardForNonPremiumCurrency("DisableAds", 0);
		cScene.Reopen(scene.m_DisableAds);
		Assert.Equal("Disable adverts: 1", scene.m_DisableAds.m_DisableText.text);

		AdFrameworkInterface.GetInstance().SetRewardForNonPremiumCurrency("DisableAds", 25);
		cScene.Reopen(scene.m_DisableAds);
		// Put back to 0 after the reopen; the assert then checks the text written while the reward
		// was 25.
		AdFrameworkInterface.GetInstance().SetRewardForNonPremiumCurrency("DisableAds", 0);
		Assert.Equal("Disable adverts: 25", scene.m_DisableAds.m_DisableText.text);
	}

	[Fact]
	public void HighScoreIsTheLargerOfRunScoreAndLeaderboardBest()
	{
		cScene scene = cScene.Build();
		SetStat(cSaveDataComponent_Player.eStats.PLAYER_SCORE, 42.0f);
		cScene.Reopen(scene.m_HighScore);
		Assert.Equal("42", scene.m_HighScore.m_Text.text);

		// A leaderboard best of 100 beats the run score of 42, so 100 is shown.
		Master.m_SocialManager.GetMe().SetHighscore("Main", 100);
		cScene.Reopen(scene.m_HighScore);
		Assert.Equal("100", scene.m_HighScore.m_Text.text);
	}

	[Fact]
	public void UnlockedCharactersAreShownOutOfTheTotal()
	{
		cScene scene = cScene.Build();
		Host.RunFrame(0.1f);
		TMPro.TMP_Text text = scene.m_NumUnlocked.GetComponent<TMPro.TMP_Text>();
		Assert.Equal("0/6", text.text);

		Master.m_StoreManager.GiveItemForFreeIfNotOwned("character_red_rockets", "Test", false, false);
		// Elapsed since the award: at 0.3 s the count is still 0, at 0.6 s it is 1, so the label
		// is refreshed on a timer rather than at once.
		Host.RunFrame(0.3f);
		Assert.Equal("0/6", text.text);
		Host.RunFrame(0.3f);
		Assert.Equal("1/6", text.text);
	}

	[Fact]
	public void StatDisplayShowsPointsFloatsAndSpriteDigits()
	{
		cScene scene = cScene.Build();
		SetStat(cSaveDataComponent_Player.eStats.GOLDEN_GOALS, 4.0f);
		Master.m_TweakablesManager.m_PointsGoldShot = 5;
		scene.m_GoldShots.UpdateTweakables();
		cScene.Reopen(scene.m_GoldShots);
		// 4 golden goals at 5 points each give 20.
		Assert.Equal("20", scene.m_GoldShots.m_Text.text);

		scene.m_GoldShots.m_bUsingSprites = true;
		cScene.Reopen(scene.m_GoldShots);
		// With sprites on, each digit of 20 becomes a sprite tag with that digit as its index: 2
		// then 0.
		Assert.Equal("<sprite=2><sprite=0>", scene.m_GoldShots.m_Text.text);

		SetStat(cSaveDataComponent_Player.eStats.TIME_LEFT, 2.5f);
		scene.m_GoldShots.m_bUsingSprites = false;
		scene.m_GoldShots.m_StatToDisplay = cSaveDataComponent_Player.eStats.TIME_LEFT;
		scene.m_GoldShots.m_StatDisplayType = cDisplayStat.eStatDisplayType.FLOAT;
		cScene.Reopen(scene.m_GoldShots);
		Assert.Equal("2.5", scene.m_GoldShots.m_Text.text);
	}

	[Fact]
	public void ObjectIsEnabledOnlyInItsGameState()
	{
		cScene scene = cScene.Build();
		Assert.False(scene.m_EnableOnState.m_ObjectToEnable.activeSelf);

		Master.m_GameManager.m_State = cGameManager.eState.ALLOW_NOTIFICATIONS_SCREEN;
		cScene.Reopen(scene.m_EnableOnState);
		Assert.True(scene.m_EnableOnState.m_ObjectToEnable.activeSelf);
	}

	[Fact]
	public void InviteButtonIsHiddenWhenInvitesNeedALogin()
	{
		cScene scene = cScene.Build();
		Assert.False(scene.m_InviteButton.m_FBLikeButton.activeSelf);

		ElneRex.FFSocial.cFacebookManager.GetInstance().m_bCanInviteWithoutLogin = true;
		// Switched on by hand before the reopen, since Build left it off; staying active then
		// shows the script did not hide it.
		scene.m_InviteButton.m_FBLikeButton.SetActive(true);
		cScene.Reopen(scene.m_InviteButton);
		ElneRex.FFSocial.cFacebookManager.GetInstance().m_bCanInviteWithoutLogin = false;
		Assert.True(scene.m_InviteButton.m_FBLikeButton.activeSelf);
	}

	[Fact]
	public void LikeButtonIsHiddenOnceThePageIsLiked()
	{
		cScene scene = cScene.Build();
		Assert.True(scene.m_LikeButton.m_FBLikeButton.activeSelf);

		Master.m_PlayerSave.GetSaveData().SetPlayerSetting(cSaveDataComponent_Player.ePlayerSettings.PLAYER_HAS_LIKED_FB_PAGE, true);
		scene.m_LikeButton.UpdateButton();
		Assert.False(scene.m_LikeButton.m_FBLikeButton.activeSelf);
	}

	[Fact]
	public void ParticlesPlayConfettiFootstepsAndFire()
	{
		cScene scene = cScene.Build();
		cParticlesManager particles = Master.m_ParticlesManager;
		particles.SetActive(cParticle.ePFX.TOUCHDOWN_CONFETTI, true, new Vector3(0.0f, 0.0f, 90.0f));
		// The effects are found as direct children named after their prefabs with "(Clone)"; a
		// path without a slash makes the stub's Find look only one level down.
		Transform confetti = particles.transform.Find("Confetti(Clone)");
		Assert.True(confetti.GetComponent<ParticleSystem>().isPlaying);
		Assert.Equal(90.0f, confetti.position.z);

		particles.SetActive(cParticle.ePFX.FOOTSTEP, true, new Vector3(1.0f, 0.0f, 5.0f), null, 45.0f);
		Transform footstep = particles.transform.Find("FootstepWood(Clone)");
		Assert.True(footstep.GetComponent<ParticleSystem>().isPlaying);
		// eulerAngles in the stub is the sum of parent and local angles, so 45 here is the
		// footstep's world angle.
		Assert.Equal(45.0f, footstep.eulerAngles.y);

		Master.m_MultiplierManager.m_MultiplierCount = 4;
		cParticle fire = particles.SetActive(cParticle.ePFX.ON_FIRE, false);
		cParticle stationary = particles.SetActive(cParticle.ePFX.ON_FIRE_STATIONARY, false);
		Assert.Equal("OnFire2(Clone)", fire.name);
		Assert.Equal("OnFireStationary2(Clone)", stationary.name);
		Assert.True(fire.gameObject.activeSelf);

		// The stub's Pause sets isPaused and clears isPlaying, and Play sets isPlaying again,
		// which the two asserts read.
		particles.PauseParticles(true);
		Assert.True(fire.GetComponent<ParticleSystem>().isPaused);
		particles.PauseParticles(false);
		Assert.True(stationary.GetComponent<ParticleSystem>().isPlaying);

		particles.StopAllFire();
		particles.StopAllStationaryFire();
		Assert.False(fire.gameObject.activeSelf);
		Assert.False(stationary.GetComponent<ParticleSystem>().isPlaying);
	}

	[Fact]
	public void PathHasItsPassesRunnersAndPositions()
	{
		cScene.Build();
		cPathManager path = Master.m_PathManager;
		path.GenerateNewPath();
		Assert.Equal(8, path.GetNumberOfSteps());
		Assert.Equal(3, path.m_CurrentPath.FindAll(step => step.spawnRunner).Count);
		Assert.False(path.CanSpawnRunner());

		float x = 0.0f;
		// x replays the path's sideways moves, 2 units per step to the right or left; for example
		// right, right, left, right gives 4 and lane 2.
		for(int i = 0; i < 4; ++i)
		{
			x += path.GetStepDirection() == cPathManager.ePathDirection.RIGHT ? 2.0f : -2.0f;
			path.IncreaseStep();
		}
		Assert.Equal(4, path.GetCurrentStep());
		Assert.Equal(x, path.GetWidthPosition());
		Assert.Equal((int)(x / 2.0f), path.GetLane(4));
		// After 4 steps the length position is 40, 10 per step, and 4 of 8 steps is halfway with 4
		// left.
		Assert.Equal(40.0f, path.GetLengthPosition());
		Assert.True(path.IsHalfway());
		Assert.Equal(4, path.GetRemainingSteps());
	}

	[Fact]
	public void PitchesStartOnTheDefaultAndEquipWithMaterials()
	{
		cScene.Build();
		cPitchManager pitches = Master.m_PitchManager;
		Assert.Equal("court_hardwood", pitches.m_EquippedPitch.m_SoomlaID);
		Assert.Equal("court_hardwood", Master.m_StoreManager.GetEquippedItem("Courts"));
		Assert.Equal(1, pitches.GetNumUnlockedPitches());

		Master.m_StoreManager.GiveItemForFreeIfNotOwned("court_ice", "Test", false, false);
		Assert.True(pitches.m_Pitches[4].m_Unlocked);
		pitches.EquipPitch("court_ice");
		Assert.Equal("court_ice", Master.m_StoreManager.GetEquippedItem("Courts"));
		Assert.NotNull(Master.m_ParticlesManager.transform.Find("FootstepIce(Clone)"));

		pitches.UpdatePitchModel();
		// Assert.Same can hold because the stub's Renderer.material is a plain field, not a
		// per-renderer copy.
		Assert.Same(pitches.m_Pitches[4].m_RunningMaterial, Master.m_FieldManager.m_RunningRenderer.material);
		Assert.Same(pitches.m_Pitches[4].m_LineBlue, Master.m_FieldManager.m_LineBlueRenderer.material);

		// false swaps pitch 2's running material to the fallback shader; true puts the court
		// shader back.
		pitches.CheckFallBackShaders(false);
		Assert.Same(pitches.m_FallBackCourtShader, pitches.m_Pitches[2].m_RunningMaterial.shader);
		pitches.CheckFallBackShaders(true);
		Assert.Same(pitches.m_CourtShader, pitches.m_Pitches[2].m_RunningMaterial.shader);
	}

	[Fact]
	public void SuggestedPurchaseShowsALockedCharacterSpinningAndBuysIt()
	{
		cScene scene = cScene.Build();
		cSuggestedPurchase panel = scene.m_SuggestedPurchase;
		Transform character = panel.m_CharacterPrefabContainer.GetChild(0);
		// One 1.0 s frame spins the character to 218 degrees of local y, compared to three decimal
		// places.
		Host.RunFrame(1.0f);
		Assert.Equal(218.0f, character.localEulerAngles.y, 3);
		Assert.Equal(1, character.childCount);
		Assert.Equal(9, character.Find("AnimationTemplate(Clone)").childCount);
		string itemId = null;
		// Finds which character the panel shows by matching its displayed name; if none matches,
		// itemId stays null.
		foreach(cCharacterManager.cCharacterItem item in Master.m_CharacterManager.m_Characters)
		{
			if(Master.m_StoreManager.GetItemName(item.m_SoomlaID, false) == panel.m_ItemName.text)
			{
				itemId = item.m_SoomlaID;
			}
		}
		Assert.Equal(Master.m_StoreManager.GetItemCost(itemId, "0.99"), panel.m_ItemCost.text);
		Assert.True(panel.m_BuyButton.activeSelf);

		// The market does not pay yet, so this purchase leaves the buy button up and the balance
		// at 0.
		panel.PurchaseItem();
		Assert.True(panel.m_BuyButton.activeSelf);
		Assert.Equal(0, Master.m_StoreManager.GetItemBalance(itemId));

		// Once the market pays, the same call swaps the buy button for the owned one and sets the
		// balance to 1.
		SoomlaStore.SetMarketPays(true);
		panel.PurchaseItem();
		Assert.True(panel.m_OwnedButton.activeSelf);
		Assert.False(panel.m_BuyButton.activeSelf);
		Assert.Equal(1, Master.m_StoreManager.GetItemBalance(itemId));
	}
}
