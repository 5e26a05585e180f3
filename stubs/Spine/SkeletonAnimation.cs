// Stand-in for the Spine runtime's SkeletonAnimation component (src only declares fields of this type; nothing is called on it).
namespace Spine {
	public class SkeletonAnimation : UnityEngine.MonoBehaviour {}
}
