/*
 * Empty MonoBehaviour in the Prime31 namespace, declaring no members or handlers.
 */
using UnityEngine;

namespace Prime31
{
	public class AdMobIOSEventListener : MonoBehaviour
	{
	}
}
