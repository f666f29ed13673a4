// Stand-in for Unity Standard Assets' BlurOptimized image effect (not the real one), written for
// this project: no rendering here, so it is only a Behaviour that can be switched on and off.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class BlurOptimized : MonoBehaviour
	{
	}
}
