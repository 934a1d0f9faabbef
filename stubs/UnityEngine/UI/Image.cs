// A stand-in for the Unity engine: a UI image, of which the scripts set only how full it is.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public float fillAmount = 1f;
    }
}
