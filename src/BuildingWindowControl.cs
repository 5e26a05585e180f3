/*
 * A clickable window that, when tapped, passes its tagId to the scene controller's CheckAnswer,
 * hides its question button and opens to fade the role in. CloseWindow reverses this, and the role
 * sprite can be swapped to named images.
 */
using UnityEngine;

public class BuildingWindowControl : MonoBehaviour
{
	public int tagId;//角色标记ID，用于点击做判断
	public GameObject role;//角色
	public GameObject btnWenhao;//问好按钮对象
	public GameSceneTP_B4 gameControl;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnClick()
	{
		gameControl.CheckAnswer(tagId);
		ShowBtnWenhao(false);

		OpenWindow();
	}

	//角色显示
	public void CreateRole(string imgName)
	{
		GameUtility.changeTK2dSpriteImage(role,imgName);
	}
	
	/// <summary>
	/// The role starts fading in before the frame image switches to the open window.
	/// </summary>
	public void OpenWindow()
	{
		role.GetComponent<FadeChangeControl>().FadeIn();
		GameUtility.changeTK2dSpriteImage(this.gameObject,"winOpen");
	}

	public void CloseWindow()
	{
		GameUtility.changeTK2dSpriteImage(this.gameObject,"winClose");
		role.GetComponent<FadeChangeControl>().FadeOut();
	}
	
	public void ShowBtnWenhao(bool show)
	{
		btnWenhao.SetActive(show);
	}
	
	public void ShowCheif()
	{
		GameUtility.changeTK2dSpriteImage(role,"cheifOver");
	}
	
	public void ShowCheiflaugh()
	{
		GameUtility.changeTK2dSpriteImage(role,"d03b");
	}
	
}
