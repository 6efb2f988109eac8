/*
 * Shows and hides the lobby's quit, settings and update panels, and writes the app version into a
 * label found on Awake. Opening settings copies the sound and BGM flags from RzPlayerPrefs into
 * paired on/off toggles.
 */
using UnityEngine;

public class SceneLobbyUI : Singleton<SceneLobbyUI>
{
	public GameObject panelQuit;
	public GameObject panelSetting;
	public GameObject panelUpdate;
	public GameObject btnUpdateSkip;
	public UILabel lblUpdateNotice;
	
	public UIToggle togSoundOn;
	public UIToggle togSoundOff;
	public UIToggle togBGMOn;
	public UIToggle togBGMOff;
	
	
	UILabel lblVersion;
	
	
	[HideInInspector]
	public bool IsPanelQuitOn;
	
	void Awake()
	{
		// The label is found by object name, so a scene without "Label Version" makes this line
		// throw.
		lblVersion = GameObject.Find("Label Version").GetComponent<UILabel>();
		
		lblVersion.text = "ver." + Application.version;
	}
	
	
	public void HideAllPanels()
	{
		TogglePanelSetting(false);
		TogglePanelUpdate(false, "", "", false);
		TogglePanelQuit(false);
	}
	
	public void TogglePanelQuit(bool flag)
	{
		IsPanelQuitOn = flag;
		
		NGUITools.SetActive(panelQuit, flag);
	}
	
	public void TogglePanelUpdate(bool flag, string noticeKorean = "", string noticeEnglish = "", bool isEssential = false)
	{
		NGUITools.SetActive(panelUpdate, flag);
		
		if(flag)
		{
			if(Application.systemLanguage == SystemLanguage.Korean)
			{
				lblUpdateNotice.text = noticeKorean;
			}
			else
			{
				lblUpdateNotice.text = noticeEnglish;
			}

			// Nothing in this class turns the skip button back on once an essential update hides
			// it.
			if(isEssential)
			{
				btnUpdateSkip.SetActive(false);
			}
		}
	}
	
	public void TogglePanelSetting(bool flag)
	{
		NGUITools.SetActive(panelSetting, flag);
		
		if(flag)
		{
			// Each pair gets opposite values, so exactly one of On or Off is checked.
			if(RzPlayerPrefs.Instance.IsSoundOn)
			{
				togSoundOn.value = true;
				togSoundOff.value = false;
			}
			else
			{
				togSoundOn.value = false;
				togSoundOff.value = true;
			}
			
			if(RzPlayerPrefs.Instance.IsBGMOn)
			{
				togBGMOn.value = true;
				togBGMOff.value = false;
			}
			else
			{
				togBGMOn.value = false;
				togBGMOff.value = true;
			}
		}
	}
	
	
}
