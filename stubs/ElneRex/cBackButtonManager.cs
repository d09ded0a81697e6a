// Small replacement for the maker's back button manager, not the maker's code: on the device's back
// key (Escape) the newest listener is asked first, then older ones while they answer false.
using System.Collections.Generic;
using UnityEngine;

namespace ElneRex.UI
{
	public interface IUIBackButtonListener
	{
		bool BackButtonPressed();
	}

	public class cBackButtonManager : MonoBehaviour
	{
		private List<IUIBackButtonListener> m_Listeners = new List<IUIBackButtonListener>();

		public void RegisterBackButton(IUIBackButtonListener listener)
		{
			m_Listeners.Remove(listener);
			m_Listeners.Add(listener);
		}

		public void DeRegisterBackButton(IUIBackButtonListener listener)
		{
			m_Listeners.Remove(listener);
		}

		void Update()
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				IUIBackButtonListener[] listeners = m_Listeners.ToArray();
				for(int i = listeners.Length - 1; i >= 0 && !listeners[i].BackButtonPressed(); --i)
				{
				}
			}
		}
	}
}
