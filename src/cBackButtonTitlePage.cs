/*
 * Handles the back button on the title page by quitting the application, unless one of a
 * configured list of pages is currently active. It registers with the back button manager while
 * enabled and deregisters when disabled, and skips both calls when no manager exists.
 */
using UnityEngine;
using ElneRex.UI;

public class cBackButtonTitlePage : MonoBehaviour, IUIBackButtonListener
{
	[Tooltip("This allows you to specifically check if pages are active before quitting the app. If they are active, ignore the close app request and perform some other button action instead.")]
	public cPage.ePage[] m_CheckForActivePagesBeforeQuitting;

	void OnEnable()
	{
		RegisterBackButton();
	}

	void OnDisable()
	{
		DeregisterBackButton ();
	}

	public void RegisterBackButton()
	{
		if (cMasterManager.GetInstance ().m_BackButtonManager != null)
			cMasterManager.GetInstance ().m_BackButtonManager.RegisterBackButton (this);
	}

	public void DeregisterBackButton()
	{
		if (cMasterManager.GetInstance ().m_BackButtonManager != null)
			cMasterManager.GetInstance ().m_BackButtonManager.DeRegisterBackButton (this);
	}

	public bool BackButtonPressed()
	{
		// A null list skips the check, and an empty list has no pages to match, so both fall
		// through to quitting; a single active listed page returns false without quitting.
		if (m_CheckForActivePagesBeforeQuitting != null)
		{
			int numPages = m_CheckForActivePagesBeforeQuitting.Length;
			for (int i = 0; i < numPages; ++i)
			{
				if (cMasterManager.GetInstance ().m_UIMAnager.IsPageActive (m_CheckForActivePagesBeforeQuitting [i]))
				{
					return false;
				}
			}
		}

		Application.Quit ();
		return true;
	}
}
