// Stand-in for Unity's UI (UnityEngine.UI): a Text that holds its text and a Toggle that holds isOn.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class Toggle : MonoBehaviour
	{
		public bool isOn;
	}
}
