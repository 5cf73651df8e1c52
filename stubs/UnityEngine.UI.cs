// Stand-in for Unity's UI package (UnityEngine.UI): the text element that src/ sets.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
		public int fontSize = 14;
	}
}
