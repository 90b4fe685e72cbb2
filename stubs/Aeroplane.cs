// Stand-in for Unity's standard asset AeroplaneUserControl2Axis: only the air-brakes flag that the
// game sets; no flight model.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Aeroplane
{
	public class AeroplaneUserControl2Axis : MonoBehaviour
	{
		public bool airBrakes;
	}
}
