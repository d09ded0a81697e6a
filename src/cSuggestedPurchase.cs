/*
 * Offers a random locked character for purchase, showing a spinning 3D preview with its store name
 * and cost. Each enable rebuilds the preview the same way as the unlock screen: instantiate the
 * prefab, move its children under a copy of the animation template, then place it, colour it and
 * set its head. It is then put on the UI layer and starts the idle animation. PurchaseItem passes
 * the shown item's ID and this component to the character manager, and RefreshDisplay switches
 * between the buy and owned buttons.
 */
using UnityEngine;
using TMPro;

public class cSuggestedPurchase : MonoBehaviour
{
	private cCharacterManager.cCharacterItem m_DisplayedItem;
	public GameObject m_BuyButton;
	public GameObject m_OwnedButton;
	public TextMeshProUGUI m_ItemName;
	public TextMeshProUGUI m_ItemCost;
	public Transform m_CharacterPrefabContainer;
	/// <summary>
	/// Transform that Update rotates each frame; it is set to each new preview and cleared when the
	/// old one is destroyed.
	/// </summary>
	public Transform m_CharacterItem;

	public float m_CharacterScale = 120.0f;
	public float m_RotationSpeed = 60.0f;

	void OnEnable()
	{
		if(cMasterManager.GetInstance().m_CharacterManager == null ||
		   cMasterManager.GetInstance().m_StoreManager == null)
		{
			return;
		}

		if(m_CharacterPrefabContainer == null)
		{
			return;
		}

		if(m_CharacterPrefabContainer.childCount > 0)
		{
			Destroy( m_CharacterPrefabContainer.GetChild(0).gameObject);
			// Cleared so Update stops rotating the preview that is being destroyed.
			m_CharacterItem = null;
		}

		m_DisplayedItem = cMasterManager.GetInstance().m_CharacterManager.GetRandomLockedCharacter();
		// When there is nothing to suggest, the panel hides itself.
		if(m_DisplayedItem == null)
		{
			gameObject.SetActive(false);
			return;
		}

		GameObject characterInstance = Instantiate( m_DisplayedItem.m_CharacterPrefab );
		if(characterInstance == null)
		{
			gameObject.SetActive(false);
			return;
		}
		
		GameObject animationTemplate = GameObject.Instantiate( cMasterManager.GetInstance().m_ObstaclesManager.m_AnimationTemplate );
		animationTemplate.transform.SetParent(characterInstance.transform);
		// Moves every original child under the template; [A,B,T] becomes [B,T], then [T].
		while(characterInstance.transform.GetChild(0) != animationTemplate.transform)
		{
			characterInstance.transform.GetChild(0).SetParent(animationTemplate.transform);
		}
		
		Transform characterInstanceTransform = characterInstance.transform;
		characterInstanceTransform.SetParent(m_CharacterPrefabContainer, true);
		characterInstanceTransform.localPosition = new Vector3(0.0f, -90.0f, -150.0f);
		characterInstanceTransform.localScale = new Vector3(m_CharacterScale, m_CharacterScale, m_CharacterScale);
        characterInstanceTransform.localEulerAngles = new Vector3(0.0f, 158.0f, 0.0f);
		
		m_CharacterItem = characterInstanceTransform;

		cCharacterColours colorChanger = characterInstance.GetComponent<cCharacterColours>();
		if (colorChanger)
		{
			colorChanger.UpdateColours( m_DisplayedItem.m_ShirtMaterial, m_DisplayedItem.m_TeamColours, m_DisplayedItem.m_SkinColour, m_DisplayedItem.m_HairColour );
		}
		
		cCharacterNumbers characterNumbers = characterInstance.GetComponent<cCharacterNumbers>();
		if (characterNumbers)
		{
			characterNumbers.SetupMainCharacter(false);
		}

		cRandomiseHead randomiser = characterInstance.GetComponent<cRandomiseHead>();
		if (randomiser)
		{
			randomiser.m_bAllowRandom = false;
			randomiser.SetHead(m_DisplayedItem.m_HeadType);
		}
		
		int uiLayer = LayerMask.NameToLayer("UI");
		SetLayerRecursively(characterInstance, uiLayer);

		Animation animationComponent = characterInstance.GetComponentInChildren<Animation>();
		animationComponent.Play( "bball_player_character_select_idle" );

		
		if(m_ItemName != null)
		{			
			m_ItemName.text = cMasterManager.GetInstance().m_StoreManager.GetItemName(m_DisplayedItem.m_SoomlaID, false);
		}

		if(m_ItemCost != null)
		{			
			m_ItemCost.text = cMasterManager.GetInstance().m_StoreManager.GetItemCost(m_DisplayedItem.m_SoomlaID, "0.99");
		}
		// Each new suggestion starts with the buy button shown and the owned button hidden.
		if(m_BuyButton != null)
		{
			m_BuyButton.SetActive(true);
		}
		if(m_OwnedButton != null)
		{
			m_OwnedButton.SetActive(false);
		}
	}

	void OnDisable()
	{
		m_DisplayedItem = null;
	}
		
	// Update is called once per frame
	void Update ()
	{
		if(m_CharacterItem != null)
		{
			// Spins around the local y axis at m_RotationSpeed degrees per second; at 60 and a
			// 0.02 s frame, that is 1.2 degrees per frame.
			m_CharacterItem.localEulerAngles = new Vector3( m_CharacterItem.localEulerAngles.x,
			                                                m_CharacterItem.localEulerAngles.y + Time.deltaTime * m_RotationSpeed,
			                                               m_CharacterItem.localEulerAngles.z);
		}
	}		
	
	void SetLayerRecursively(GameObject obj, int newLayer)
	{
		if (null == obj) {return;}
		
		obj.layer = newLayer;
		foreach (Transform child in obj.transform)
		{
			if (null == child) {continue;}
			
			SetLayerRecursively(child.gameObject, newLayer);            
		}
	}

	public void PurchaseItem()
	{
		cMasterManager.GetInstance().m_CharacterManager.PurchaseCharacter( m_DisplayedItem.m_SoomlaID, this );
	}

	/// <summary>
	/// Shows exactly one of the two buttons: the owned button when isOwned is true, otherwise the
	/// buy button.
	/// </summary>
	public void RefreshDisplay( bool isOwned )
	{
		if(m_BuyButton != null)
		{
			m_BuyButton.SetActive(!isOwned);
		}

		if(m_OwnedButton != null)
		{
			m_OwnedButton.SetActive(isOwned);
		}
	}
}
