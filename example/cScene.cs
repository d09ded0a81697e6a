/*
 * Builds the game's objects in code under three roots: Boot with the managers, Game with the
 * effects, obstacle and screens, and Prefabs with the templates. Each root stays inactive while
 * components are added and their fields are set, so in Unity no Awake or OnEnable runs before
 * those fields are filled, and activating the root wakes them all. Boot is activated before Game
 * is built because the managers register themselves with the master manager in their Awake. The
 * public fields keep the screen components so that a caller can reopen them or read what they
 * show.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Soomla.Store;

/// <summary>
/// The engine's part: builds the game's scene in code as the engine would load it, each root
/// inactive while its fields are set, then activated. Placeholder art only: blank prefabs, heads,
/// clips and particles.
/// </summary>
public class cScene
{
	/// <summary>
	/// Every text made by MakeText, in the order it was made, which is the order the start prints
	/// them.
	/// </summary>
	public List<TMP_Text> m_ScreenTexts = new List<TMP_Text>();
	public cObstacle m_Obstacle;
	public cBackButtonTitlePage m_TitlePage;
	public cCreditsScreenPosition m_Credits;
	public cContinueText m_ContinueText;
	public cCharacterUnlockedScreen m_CharacterUnlocked;
	public cSuggestedPurchase m_SuggestedPurchase;
	public cDisplayHighScore m_HighScore;
	public cDisplayStat m_GoldShots;
	public cDisplayNumUnlockedCharacters m_NumUnlocked;
	public cDisableAdsText m_DisableAds;
	public cEnableOnGameState m_EnableOnState;
	public cFBInviteButton m_InviteButton;
	public cFBLikeButton m_LikeButton;

	/// <summary>
	/// Root that is never activated, so the templates under it stay inactive in the hierarchy and
	/// their components never wake.
	/// </summary>
	private Transform m_Prefabs;
	/// <summary>
	/// Set in BuildBoot and read at the end of BuildGame to hand over the page list, so BuildBoot
	/// has to run first.
	/// </summary>
	private cUIManager m_UIManager;

	/// <summary>
	/// Unloads any scene before, hands the catalogue to the store, wakes the boot objects, runs a
	/// frame so that the pitch manager equips the default court, then wakes the game objects.
	/// </summary>
	public static cScene Build()
	{
		Host.Reset();
		// Initialize also clears balances and equipped goods, so no item is owned when the
		// managers wake.
		SoomlaStore.Initialize(new cStoreAssets());
		cScene scene = new cScene();
		// Made before BuildBoot, which parents its templates here.
		scene.m_Prefabs = MakeRoot("Prefabs").transform;
		scene.BuildBoot().SetActive(true);
		Host.RunFrame(0.0f);
		scene.BuildGame().SetActive(true);
		return scene;
	}

	/// <summary>
	/// Closes and opens a screen again, as the game does when it navigates to it.
	/// </summary>
	public static void Reopen(Component screen)
	{
		// Deactivating first makes the next line run OnDisable and OnEnable again; SetActive(true)
		// on an object that is already active changes nothing.
		screen.gameObject.SetActive(false);
		screen.gameObject.SetActive(true);
	}

	GameObject BuildBoot()
	{
		GameObject boot = MakeRoot("Boot");
		// Added first: the other managers call GetInstance() in their Awake, and it stays null
		// until this component has woken.
		cMasterManager master = boot.AddComponent<cMasterManager>();
		boot.AddComponent<cSaveDataComponent_Player>();
		boot.AddComponent<cTweakablesManager>();
		boot.AddComponent<cRunManager>();
		// The state is set while the root is still inactive, so it is already TITLE_SCREEN when
		// the components wake.
		boot.AddComponent<cGameManager>().m_State = cGameManager.eState.TITLE_SCREEN;
		// These three classes have no Awake that registers them, so they are wired into the master
		// manager here.
		master.m_StoreManager = boot.AddComponent<ElneRex.Store.cFatStoreManager>();
		master.m_BackButtonManager = boot.AddComponent<ElneRex.UI.cBackButtonManager>();
		master.m_SocialManager = boot.AddComponent<ElneRex.FFSocial.cSocialManager>();
		boot.AddComponent<cDifficultyManager>();
		boot.AddComponent<cMultiplierManager>();
		m_UIManager = boot.AddComponent<cUIManager>();

		// Parented under Prefabs, so it never shows; only the clips on its Animation are used.
		GameObject template = Make("AnimationTemplate", m_Prefabs);
		template.AddComponent<Animation>().AddClip(new AnimationClip(), "bball_player_character_select_idle");
		boot.AddComponent<cObstaclesManager>().m_AnimationTemplate = template;

		cPitchManager pitchManager = boot.AddComponent<cPitchManager>();
		// Set before the loop because each court's running material is built from m_CourtShader.
		pitchManager.m_CourtShader = new Shader();
		pitchManager.m_FallBackCourtShader = new Shader();
		List<cPitchManager.cPitch> pitches = new List<cPitchManager.cPitch>();
		List<cCharacterManager.cCharacterItem> characters = new List<cCharacterManager.cCharacterItem>();
		GameObject characterPrefab = MakeCharacterPrefab();
		// This is a second catalogue instance, but the category test still holds because both
		// instances use the static COURTS object, and VirtualCategory compares by reference.
		foreach(VirtualGood good in new cStoreAssets().GetGoods())
		{
			// Every good outside COURTS is built as a character.
			if(good.Category == cStoreAssets.COURTS)
			{
				cPitchManager.cPitch pitch = new cPitchManager.cPitch();
				pitch.m_SoomlaID = good.ItemId;
				pitch.m_PitchSelectPrefab = Make(good.ItemId, m_Prefabs);
				pitch.m_RunningMaterial = new Material(pitchManager.m_CourtShader);
				pitch.m_LineWhite = new Material(null);
				pitch.m_LineRed = new Material(null);
				pitch.m_LineBlue = new Material(null);
				pitches.Add(pitch);
			}
			else
			{
				cCharacterManager.cCharacterItem character = new cCharacterManager.cCharacterItem();
				character.m_SoomlaID = good.ItemId;
				// All the characters share one prefab; only materials, colours and head type
				// differ between items.
				character.m_CharacterPrefab = characterPrefab;
				character.m_ShirtMaterial = new Material(null);
				character.m_TeamColours = new Color[] { new Color(0.8f, 0.1f, 0.1f) };
				character.m_SkinColour = new Color(0.6f, 0.4f, 0.3f);
				character.m_HairColour = new Color(0.1f, 0.1f, 0.1f);
				// Head types cycle through 0, 1 and 2 in catalogue order: Red Rockets 0, Blue
				// Comets 1, Green Giants 2, Gold Stars 0, and so on.
				character.m_HeadType = characters.Count % 3;
				characters.Add(character);
			}
		}
		// With this catalogue that gives 5 pitches and 6 characters, each in catalogue order.
		pitchManager.m_Pitches = pitches.ToArray();
		boot.AddComponent<cCharacterManager>().m_Characters = characters.ToArray();

		cFieldManager field = boot.AddComponent<cFieldManager>();
		// The four renderers are children of Boot, so they wake and show along with it.
		field.m_RunningRenderer = MakeRenderer("FieldRunning", boot.transform);
		field.m_LineWhiteRenderer = MakeRenderer("FieldLineWhite", boot.transform);
		field.m_LineRedRenderer = MakeRenderer("FieldLineRed", boot.transform);
		field.m_LineBlueRenderer = MakeRenderer("FieldLineBlue", boot.transform);
		return boot;
	}

	GameObject BuildGame()
	{
		GameObject game = MakeRoot("Game");
		cParticlesManager particles = game.AddComponent<cParticlesManager>();
		particles.PFX_Confettti = MakeParticle("Confetti");
		particles.PFX_FootstepWood = MakeParticle("FootstepWood");
		particles.PFX_FootstepConcrete = MakeParticle("FootstepConcrete");
		particles.PFX_FootstepBlue = MakeParticle("FootstepBlue");
		particles.PFX_FootstepGreen = MakeParticle("FootstepGreen");
		particles.PFX_FootstepIce = MakeParticle("FootstepIce");
		// Four levels each; index i of both arrays is filled in the same pass of the loop.
		particles.PFX_OnFireLevelPrefabs = new cParticle[4];
		particles.PFX_OnFireStationaryLevelPrefabs = new cParticle[4];
		for(int i = 0; i < particles.PFX_OnFireLevelPrefabs.Length; ++i)
		{
			particles.PFX_OnFireLevelPrefabs[i] = MakeParticle("OnFire" + i);
			particles.PFX_OnFireStationaryLevelPrefabs[i] = MakeParticle("OnFireStationary" + i);
		}
		game.AddComponent<cPathManager>();

		cAbovePlayerNumberManager numbers = game.AddComponent<cAbovePlayerNumberManager>();
		// Three labels, each under a holder whose clips key the child path Label, which is why the
		// child is given that name.
		numbers.m_Texts = new TextMeshPro[3];
		for(int i = 0; i < numbers.m_Texts.Length; ++i)
		{
			GameObject holder = Make("NumberHolder" + i, game.transform);
			Animation animation = holder.AddComponent<Animation>();
			animation.AddClip(MakeLabelClip(1.0f), "AboveNumberEnter");
			animation.AddClip(MakeLabelClip(0.0f), "AboveNumberExit");
			numbers.m_Texts[i] = Make("Label", holder.transform).AddComponent<TextMeshPro>();
		}
		numbers.m_TutorialArrow = Make("TutorialArrow", game.transform);
		// The arrow starts hidden.
		numbers.m_TutorialArrow.SetActive(false);

		GameObject obstacle = Make("Obstacle", game.transform);
		// Local position under Game: 2 across and 30 ahead, with the character 4 above the
		// obstacle.
		obstacle.transform.localPosition = new Vector3(2.0f, 0.0f, 30.0f);
		m_Obstacle = obstacle.AddComponent<cObstacle>();
		m_Obstacle.m_CharacterInstance = Make("ObstacleCharacter", obstacle.transform);
		m_Obstacle.m_CharacterInstance.transform.localPosition = new Vector3(0.0f, 4.0f, 0.0f);

		Transform screens = Make("Screens", game.transform).transform;
		cPage title = MakePage("TitlePage", cPage.ePage.TITLE, screens);
		m_TitlePage = title.gameObject.AddComponent<cBackButtonTitlePage>();
		// Only CREDITS is listed, and because the credits page starts inactive,
		// IsPageActive(CREDITS) is false at start.
		m_TitlePage.m_CheckForActivePagesBeforeQuitting = new cPage.ePage[] { cPage.ePage.CREDITS };

		// RectTransform is passed to the constructor, so the page's transform is a RectTransform
		// and the cast below succeeds.
		cPage credits = MakePage("CreditsPage", cPage.ePage.CREDITS, screens, typeof(RectTransform));
		m_Credits = credits.gameObject.AddComponent<cCreditsScreenPosition>();
		m_Credits.m_RectTransform = (RectTransform)credits.transform;
		credits.gameObject.SetActive(false);

		cPage continuePage = MakePage("ContinuePage", cPage.ePage.CONTINUE, screens);
		m_ContinueText = continuePage.gameObject.AddComponent<cContinueText>();
		m_ContinueText.m_Text = MakeText("ContinueReason", continuePage.transform);

		cPage unlocked = MakePage("CharacterUnlockedPage", cPage.ePage.CHARACTER_UNLOCKED, screens);
		m_CharacterUnlocked = unlocked.gameObject.AddComponent<cCharacterUnlockedScreen>();
		m_CharacterUnlocked.m_TeamName = MakeText("TeamName", unlocked.transform);
		m_CharacterUnlocked.m_CharacterPrefabContainer = Make("Container", unlocked.transform).transform;

		cPage suggested = MakePage("SuggestedPurchasePage", cPage.ePage.SUGGESTED_PURCHASE, screens);
		m_SuggestedPurchase = suggested.gameObject.AddComponent<cSuggestedPurchase>();
		m_SuggestedPurchase.m_BuyButton = Make("BuyButton", suggested.transform);
		m_SuggestedPurchase.m_OwnedButton = Make("OwnedButton", suggested.transform);
		m_SuggestedPurchase.m_ItemName = MakeText("ItemName", suggested.transform);
		m_SuggestedPurchase.m_ItemCost = MakeText("ItemCost", suggested.transform);
		m_SuggestedPurchase.m_CharacterPrefabContainer = Make("Container", suggested.transform).transform;

		cPage results = MakePage("ResultsPage", cPage.ePage.RESULTS, screens);
		m_HighScore = MakeText("HighScore", results.transform).gameObject.AddComponent<cDisplayHighScore>();
		// Shows the run's GOLDEN_GOALS stat, which the start sets to 4.
		m_GoldShots = MakeText("GoldShotPoints", results.transform).gameObject.AddComponent<cDisplayStat>();
		m_GoldShots.m_StatType = cSaveDataComponent_Player.eStatType.RUN_STAT;
		m_GoldShots.m_StatToDisplay = cSaveDataComponent_Player.eStats.GOLDEN_GOALS;
		m_NumUnlocked = MakeText("UnlockedCharacters", results.transform).gameObject.AddComponent<cDisplayNumUnlockedCharacters>();
		TextMeshProUGUI disableAdsText = MakeText("DisableAds", results.transform);
		m_DisableAds = disableAdsText.gameObject.AddComponent<cDisableAdsText>();
		// The component changes the same text object it sits on.
		m_DisableAds.m_DisableText = disableAdsText;
		// Sits on the results page itself, while the prompt it enables is a child of that page.
		m_EnableOnState = results.gameObject.AddComponent<cEnableOnGameState>();
		m_EnableOnState.m_ObjectToEnable = Make("NotificationsPrompt", results.transform);
		m_InviteButton = results.gameObject.AddComponent<cFBInviteButton>();
		m_InviteButton.m_FBLikeButton = Make("FBInviteButton", results.transform);
		m_LikeButton = results.gameObject.AddComponent<cFBLikeButton>();
		m_LikeButton.m_FBLikeButton = Make("FBLikeButton", results.transform);

		// IsPageActive scans the pages in this order; assigning the list after the UI manager has
		// woken works because its Awake does not read the list.
		m_UIManager.m_Pages = new cPage[] { title, credits, continuePage, unlocked, suggested, results };
		return game;
	}

	GameObject MakeCharacterPrefab()
	{
		// The single character template, kept under the inactive Prefabs root.
		GameObject character = Make("Character", m_Prefabs);
		cCharacterColours colours = character.AddComponent<cCharacterColours>();
		colours.m_ShirtRenderer = MakeRenderer("Shirt", character.transform);
		// There is one team colour renderer, so only the first entry of each item's m_TeamColours
		// is applied.
		colours.m_TeamColourRenderers = new Renderer[] { MakeRenderer("Shorts", character.transform) };
		colours.m_SkinRenderer = MakeRenderer("Skin", character.transform);
		colours.m_HairRenderer = MakeRenderer("Hair", character.transform);
		character.AddComponent<cCharacterNumbers>().m_ShirtNumbers = new GameObject[] { Make("NumberBack", character.transform), Make("NumberFront", character.transform) };
		// Three heads, matching the head types 0 to 2 given out in BuildBoot.
		character.AddComponent<cRandomiseHead>().m_Heads = new GameObject[] { Make("Head0", character.transform), Make("Head1", character.transform), Make("Head2", character.transform) };
		return character;
	}

	cParticle MakeParticle(string name)
	{
		GameObject particle = Make(name, m_Prefabs);
		// ParticleSystem goes on before cParticle, whose Activate and Pause fetch it with
		// GetComponent.
		particle.AddComponent<ParticleSystem>();
		return particle.AddComponent<cParticle>();
	}

	TextMeshProUGUI MakeText(string name, Transform parent)
	{
		TextMeshProUGUI text = Make(name, parent).AddComponent<TextMeshProUGUI>();
		m_ScreenTexts.Add(text);
		return text;
	}

	// A number label's clip: the label is shown at the start, and ends shown or hidden.
	static AnimationClip MakeLabelClip(float endValue)
	{
		AnimationClip clip = new AnimationClip();
		// A 0.5 second clip that keys m_IsActive of the child path Label from 1 at time 0 to
		// endValue.
		clip.SetCurve("Label", typeof(GameObject), "m_IsActive", new AnimationCurve(new Keyframe(0.0f, 1.0f), new Keyframe(0.5f, endValue)));
		return clip;
	}

	static cPage MakePage(string name, cPage.ePage pageType, Transform parent, params System.Type[] components)
	{
		// The extra components are given to the constructor, so they exist before cPage is added.
		cPage page = Make(name, parent, components).AddComponent<cPage>();
		page.m_Page = pageType;
		return page;
	}

	static Renderer MakeRenderer(string name, Transform parent)
	{
		Renderer renderer = Make(name, parent).AddComponent<Renderer>();
		// Gives each renderer a material of its own, which cCharacterColours later colours.
		renderer.material = new Material(null);
		return renderer;
	}

	static GameObject MakeRoot(string name)
	{
		GameObject root = new GameObject(name);
		// Deactivated at once, so nothing added later wakes until the caller activates the root.
		root.SetActive(false);
		return root;
	}

	static GameObject Make(string name, Transform parent, params System.Type[] components)
	{
		GameObject obj = new GameObject(name, components);
		// Passing false keeps the new object's local position, rotation and scale as made (zero,
		// none, one) under the parent, instead of its world placement.
		obj.transform.SetParent(parent, false);
		return obj;
	}
}
