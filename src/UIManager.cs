/*
 * Instantiates window prefabs under this object, selected by Window value. One hidden window is
 * remembered in prevWindow. HideWindow and ShowWindow pause and resume a screen, and OpenWindow
 * closes that remembered screen.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
	public enum Window{
	    MainScreen = 0,
		GameScreen = 1,
		Store = 2,
		Options = 3,
		Stats = 4,
		PauseMenu = 5,
		LoseMenu = 6
	}
	
	/// <summary>
	/// Indexed by the Window value, so the prefab order must match the enum, with MainScreen at 0
	/// and LoseMenu at 6.
	/// </summary>
	public Transform[] WindowTransform;
	
	public static UIManager instance;
	
	Transform prevWindow = null;
	
	void Start ()
	{
		instance = this;
	}
	
	void Update ()
	{
	
	}
	
	public void OpenWindow(Window win)
	{
		Transform t = Instantiate(WindowTransform[(int)win]) as Transform;
		t.name = win.ToString();
		t.parent = transform;
		t.localScale = Vector3.one;
		
		if(prevWindow!=null)
			CloseWindow (prevWindow.gameObject);
	}
	
	/// <summary>
	/// Unlike OpenWindow, this leaves prevWindow alone, so the hidden screen stays available for
	/// ShowWindow.
	/// </summary>
	public void OpenPopUp(Window win)
	{
		Transform t = Instantiate(WindowTransform[(int)win]) as Transform;
		t.name = win.ToString();
		t.parent = transform;
		t.localScale = Vector3.one;
	}
	
	public void CloseWindow(GameObject PopUp)
	{
		Destroy(PopUp);
	}
	
	public void HideWindow(Transform win)
	{
		prevWindow = win;
		win.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Needs an earlier HideWindow call, because prevWindow must refer to the hidden screen.
	/// </summary>
	public void ShowWindow()
	{
		prevWindow.gameObject.SetActive(true);
		prevWindow = null;
	}
}
