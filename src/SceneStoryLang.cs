/*
 * Types a localized story page into the talk label, one character every 0.03 s. Awake finds the
 * label by name, localizes the skip button and starts the first page, and isLock blocks a new page
 * until typing ends.
 */
using UnityEngine;
using System.Collections;

public class SceneStoryLang : MonoBehaviour {

	GameObject panelCharacterII;

	UILabel lblTalk;


	private float pauseDelay = 0.03f;
	private string message;
	private int talkIdx = 0;

	private string[] talkKor = new string[]{ // KOR
		"말하자면 기니깐, 짧고 굵게 말하지!" +
		"\n\n1. 빨간 머리 섹시 마녀가 있는데\n    걔가 우리 왕국의 '여린 왕자'를 납치함" +
		"\n\n2. 나이가 어리진 않고 그냥 왕자 이름이 '여린'임" +
		"\n\n3. 암튼 너가 7명의 친위대 중 하나니깐 가서 구해와야해\n    먹고 살려면 시키는대로 해야지 어쩌겠어" +
		"\n\n4. 나머지 게임 방법은 차차 알려줄게\n    어차피 이거 읽기 귀찮잖아? 일단 고고싱!"
	};
	private string[] talkEng = new string[]{ // ENG
		"Okay, long story short!"+
		"\n\n1. There's a red-haired sexy witch\n    and she took the prince named Erin" +
		"\n\n2. Since you're one of the 7 royal guards," +
		"\n\n3. You should go get him back from the witch\n    Don't ask me why 'coz i don't even know" +
		"\n\n    Just do what you do for a living!" +
		"\n    I will let you know more info later on"

	};

	private bool isLock;

	public UILabel lblNext;

	void Awake(){

		lblTalk = GameObject.Find ("Label Talk").GetComponent <UILabel>();

		if (Application.systemLanguage == SystemLanguage.Korean) {
			lblNext.text = "넘기기";
		}


		StartAutoType ();

	}


	public void StartAutoType()
	{
		if (!isLock) {
			isLock = true;
			// Bounded by talkKor's length, so talkEng needs at least as many pages; each array
			// holds one page.
			if (talkIdx < talkKor.Length) {
				
				if (Application.systemLanguage == SystemLanguage.Korean) {
					message = talkKor [talkIdx];
				} else {
					message = talkEng [talkIdx];
				}

				lblTalk.text = string.Empty;
				talkIdx++;
				StartCoroutine ("autoType");
			}
		}
	}

	private IEnumerator autoType()
	{
		int i = 0;
		while (i < message.Length) {
			lblTalk.text += message [i];
			yield return new WaitForSeconds (pauseDelay);
			i++;
		}

		// Releasing the lock lets the next StartAutoType call begin another page.
		isLock = false;
	}
}
