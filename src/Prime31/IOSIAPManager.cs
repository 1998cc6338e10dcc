/*
 * Declares a Prime31 class derived from MonoBehaviourGUI that adds no members.
 */
using UnityEngine;

namespace Prime31 {
	public class IOSIAPManager : MonoBehaviourGUI {
	}
}
