// Stand-in for the Unity engine, written from the scripts' calls: nothing is drawn; renderers, cameras, animations
// and the UI hold the state that the scripts set, for the host to show.
namespace UnityEngine {

	public class Renderer : Behaviour {
	}

	public class MeshRenderer : Renderer {
	}

	public class Camera : Behaviour {

		public float fieldOfView = 60;
	}

	public class Animation : Behaviour {

		public bool isPlaying { get; private set; }

		public bool Play () {
			isPlaying = true;
			return true;
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {

		public string text = "";
	}

	public class Image : Behaviour {
	}

	public class Slider : Behaviour {

		public float value;
	}
}
