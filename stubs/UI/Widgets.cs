// Stand-in for the UI kit (NGUI): widgets with a color, labels, sprites, toggles and buttons whose
// handlers are method names sent up the hierarchy, a progress bar and a position tween. Nothing is
// drawn; the host reads what they hold.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public string methodName;
	public EventDelegate(string methodName) { this.methodName = methodName; }
}

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
}

public class UIToggle : MonoBehaviour
{
	bool state;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	/// <summary>A change of value sends each onChange handler up from the toggle.</summary>
	public bool value
	{
		get { return state; }
		set
		{
			if (state == value) return;
			state = value;
			foreach (EventDelegate d in onChange) gameObject.SendMessageUpwards(d.methodName);
		}
	}
}

public class UIProgressBar : MonoBehaviour
{
	public float value;
}

public class TweenPosition : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	public float duration = 1;
	float factor;

	public void ResetToBeginning()
	{
		factor = 0;
		transform.localPosition = from;
	}

	void Update()
	{
		factor += Time.deltaTime / duration;
		transform.localPosition = Vector3.Lerp(from, to, factor);
		if (factor >= 1) enabled = false;
	}
}
