// Stand-in for HOTween's path add-on (Holoville.HOTween.Path.HOPath) and its path plug-in (Holoville.HOTween.Plugins.PlugVector3Path):
// a tween on "position" with a PlugVector3Path runs from the current position through the nodes (straight legs, even speed).
using UnityEngine;
using Holoville.HOTween.Plugins;

namespace Holoville.HOTween.Plugins
{
	public class PlugVector3Path
	{
		internal Vector3[] nodes;
		internal PlugVector3Path(Vector3[] nodes) { this.nodes = nodes; }
	}
}

namespace Holoville.HOTween.Path
{
	public class HOPath : MonoBehaviour
	{
		public Vector3[] nodes = new Vector3[0]; // world positions; set by the scene builder

		public PlugVector3Path MakePlugVector3Path() { return new PlugVector3Path(nodes); }
	}
}
