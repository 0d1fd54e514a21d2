// Stand-in for Unity's UI components: each keeps what the scripts set and the host shows.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		float fill = 1;

		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp(value, 0, 1); } }
	}

	public class Button : MonoBehaviour
	{
		public Image image;
	}
}
