/*
 * Shows a marker until the parents' zone message has been read, and guards entry to that zone with
 * a localized arithmetic question in a native prompt.
 */
using UnityEngine;

public class ForParentsBtnControl : MonoBehaviour {
	public GameObject readFlagObj;
	bool hasReadFlag;

	void Start()
	{
		hasReadFlag=GameManager.Instance().GetParentsZoneNewMsgHasRead();
		// The marker is visible only while the stored read flag is false.
		readFlagObj.SetActive(!hasReadFlag);
	}

	void ForParentsClick()
	{
		//ShowPromptMessageBox
		string forParents = GameUtility.LocalizedString ("ForParents");
		int answer = 0;
		string question = forParents + GameUtility.LocalizedString ("ForParentsQT") + GameUtility.GetParentQuestion (out answer);
		string strCancel = GameUtility.LocalizedString ("Cancel");
		string strSubmit = GameUtility.LocalizedString ("Submit");						
		NativeDialogs.Instance.ShowPromptMessageBox(string.Empty,question,new string[]{strCancel,strSubmit},true,(prompt,button)=>{
			// GetParentQuestion returns the expected answer through its out parameter. The read
			// flag is saved, and the scene changed, only when Submit is pressed and the typed text
			// equals that number.
			if(button==strSubmit && answer.ToString()==prompt)
			{
				GameManager.Instance().SaveParentsZoneNewMsgFlag();//设置关键字存储
				GameUtility.GoToSceneName ("ParentsZone", true);
			}				
		});


	}

}
