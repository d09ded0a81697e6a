using System;
using UnityEngine;
using TMPro;

/// <summary>
/// The start: loads the scene, ends a run out of time with a character awarded, runs a second of
/// frames, prints what the screens show, then presses the back key on the title page.
/// </summary>
public static class cProgram
{
	static int Main()
	{
		cScene scene = cScene.Build();
		cMasterManager master = cMasterManager.GetInstance();
		master.m_RunManager.SetFailedState(cRunManager.eFailState.FAIL_TIME);
		master.m_PlayerSave.GetSaveData().SetStat(cSaveDataComponent_Player.eStats.PLAYER_SCORE, cSaveDataComponent_Player.eStatType.RUN_STAT, 42.0f);
		master.m_PlayerSave.GetSaveData().SetStat(cSaveDataComponent_Player.eStats.GOLDEN_GOALS, cSaveDataComponent_Player.eStatType.RUN_STAT, 4.0f);
		master.m_StoreManager.GiveItemForFreeIfNotOwned("character_gold_stars", "Run reward", false, false);
		cScene.Reopen(scene.m_ContinueText);
		cScene.Reopen(scene.m_CharacterUnlocked);
		cScene.Reopen(scene.m_SuggestedPurchase);
		cScene.Reopen(scene.m_EnableOnState);
		for(int i = 0; i < 10; ++i)
		{
			Host.RunFrame(0.1f);
		}

		foreach(TMP_Text text in scene.m_ScreenTexts)
		{
			Console.WriteLine(text.gameObject.name + ": " + text.text);
		}

		Host.PressKey(KeyCode.Escape);
		Host.RunFrame(0.1f);
		Console.WriteLine(Host.QuitRequested ? "Back key: the title page quit the game." : "Back key: the title page did not quit.");
		return Host.QuitRequested ? 0 : 1;
	}
}
