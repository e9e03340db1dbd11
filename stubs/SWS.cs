// Stand-in for the waypoint package's spline mover (SWS.splineMove): the game only enables it, and
// nothing moves here.
namespace SWS
{
	public class splineMove : UnityEngine.MonoBehaviour
	{
	}
}
