// Stand-in for the engine's UI package (UnityEngine.UI): a Text holds its string and an Image is
// shown while enabled. Nothing is drawn; the host prints them.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour { }
}
