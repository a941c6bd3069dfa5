// Stand-in for Unity's UI (not rebuilt): the components that the panels set.
namespace UnityEngine.UI {

    public class Image : Component {
    }

    public class Text : Component {
        public string text;
    }

    public class RawImage : Component {
        public Texture texture;
    }
}
