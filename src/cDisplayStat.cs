/*
 * Writes one player stat from the save data into a label, as a whole number or a float, when
 * enabled and also every frame if m_AlwaysRefresh is set. Whole-number stats that count toward
 * points are multiplied by their points value, part of which Start copies from the tweakables
 * manager. In sprite mode, each character of the result is turned into a sprite tag.
 */
using UnityEngine;
using TMPro;

public class cDisplayStat : MonoBehaviour, ITweakable
{
	public enum eStatDisplayType
	{
		INT,
		FLOAT
	}

	//runtime
	private cSaveDataComponent_Player m_StatData;

	[Header("Setup")]
	public cSaveDataComponent_Player.eStatType m_StatType;
	public cSaveDataComponent_Player.eStats m_StatToDisplay;
	public eStatDisplayType m_StatDisplayType;

	[Header("Display")]
	public TextMeshProUGUI m_Text;

	[Header("Refresh")]
	public bool m_AlwaysRefresh;

	//Sprites
	public bool m_bUsingSprites = false;

	//Tweakables
	private int m_PointsPass = 1;
	private int m_PointsGoldShot = 3;
	private int m_PointsGreenShot = 2;
	private int m_PointsLevelComplete = 10;
	private int m_PointsTimeBonus = 1;

	void Awake()
	{
	}

	// Use this for initialization
	void Start ()
	{
		// Unity calls OnEnable before Start on first activation, so the very first UpdateText uses
		// the field initializers rather than the tweakable values.
		UpdateTweakables();
	}

	void OnEnable()
	{
		//Force an update
		UpdateText();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(m_AlwaysRefresh)
		{
			UpdateText();
		}
	}

	void UpdateText()
	{
		if(cMasterManager.GetInstance() == null)
		{
			return;
		}

		// The save data reference is fetched once and then kept.
		if(m_StatData == null)
		{
			m_StatData = cMasterManager.GetInstance().m_PlayerSave;
		}

		if(m_StatData == null)
		{
			Debug.LogError("cSaveDataPlayerComponent could not be found", gameObject);
			return;
		}
		
		if(m_Text == null)
		{
			m_Text = GetComponent<TextMeshProUGUI>();
			if(m_Text == null)
			{
				Debug.LogError("Text Mesh Pro Component not attached", gameObject);
				return;
			}
		}

		switch(m_StatDisplayType)
		{
		case eStatDisplayType.INT:

			int intToDisplay = m_StatData.GetStatAsInt(m_StatToDisplay, m_StatType);
			int multiplier = 1;
			switch(m_StatToDisplay)
			{
			case cSaveDataComponent_Player.eStats.PLAYER_PASSES:
				multiplier = m_PointsPass;
				break;
			case cSaveDataComponent_Player.eStats.GOLDEN_GOALS:
				multiplier = m_PointsGoldShot;
				break;
			case cSaveDataComponent_Player.eStats.GREEN_GOALS:
				multiplier = m_PointsGreenShot;
				break;
			case cSaveDataComponent_Player.eStats.TIME_LEFT:
				multiplier = m_PointsTimeBonus;
				break;
			case cSaveDataComponent_Player.eStats.LEVELS_COMPLETED:
				multiplier = m_PointsLevelComplete;
				break;
			default:
				multiplier = 1;
				break;
			}
			// For example, 4 golden goals with a points value of 3 display as "12"; stats not
			// listed keep a multiplier of 1.
			intToDisplay *= multiplier;
			m_Text.text = intToDisplay.ToString();
			break;
		case eStatDisplayType.FLOAT:
			float floatToDisplay = m_StatData.GetStatAsFloat(m_StatToDisplay, m_StatType);
			m_Text.text = floatToDisplay.ToString();
			break;
		}

		// Each character c becomes "<sprite=c>", so "12" becomes "<sprite=1><sprite=2>".
		if(m_bUsingSprites)
		{
			int length = m_Text.text.Length;

			System.Text.StringBuilder newText = new System.Text.StringBuilder();
			for(int i = 0; i < length; i++)
			{
				newText.Append("<sprite=");
				newText.Append(m_Text.text[i]);
				newText.Append(">");
			}

			m_Text.text = newText.ToString();
		}
	}

	public void UpdateTweakables()
	{
		cTweakablesManager tweakablesManager = cMasterManager.GetInstance().m_TweakablesManager ;
		
		// Only the pass, gold shot and green shot values are copied here; the level complete and
		// time bonus values keep their initial 10 and 1.
		this.m_PointsPass = tweakablesManager.m_PointsPass;
		this.m_PointsGoldShot = tweakablesManager.m_PointsGoldShot;
		this.m_PointsGreenShot = tweakablesManager.m_PointsGreenShot;
	}
}
