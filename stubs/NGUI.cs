// Stand-in for NGUI's widgets: what they show, no drawing.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class UISlider : MonoBehaviour {
	public float value;
}

public class UISprite : MonoBehaviour {
	public Color color;
}
