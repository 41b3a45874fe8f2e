// Stand-in for the NGUI widgets the scripts use (UILabel, UISprite, UIInput): they keep their text,
// colour, fill and input label; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text { get; set; } = "";
}

public class UISprite : MonoBehaviour
{
	float fill = 1;

	public Color color { get; set; } = Color.white;

	/// <summary>
	/// Clamped to 0..1, as NGUI does.
	/// </summary>
	public float fillAmount
	{
		get { return fill; }
		set { fill = value < 0 ? 0 : value > 1 ? 1 : value; }
	}
}

public class UIInput : MonoBehaviour
{
	public UILabel label;
}
