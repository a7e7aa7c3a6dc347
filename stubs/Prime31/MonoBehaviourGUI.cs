// Stand-in for the Prime31 plug-ins' MonoBehaviourGUI base class: a plain MonoBehaviour.
using UnityEngine;

namespace Prime31
{
	public class MonoBehaviourGUI : MonoBehaviour
	{
	}
}
