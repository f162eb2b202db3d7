// Stand-in for Unity's UI module (UnityEngine.UI), which is not rebuilt here: the values the scripts read.
namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text;
	}

	public class Slider : MonoBehaviour {
		public float value;
	}
}
