// Stand-in for TextMesh Pro (TMPro): text components that keep their text, colour, size and alignment.
using UnityEngine.UI;

namespace TMPro
{
	public enum TextAlignmentOptions { Left, Center, Right }

	public class TMP_Text : MaskableGraphic
	{
		public string text = "";
		public float fontSize = 36;
		public TextAlignmentOptions alignment = TextAlignmentOptions.Left;
	}

	public class TextMeshPro : TMP_Text { }
}
