/*
 * Empty MonoBehaviour in the Prime31 namespace, with no fields or behavior.
 */
using UnityEngine;

namespace Prime31
{
	public class StoreKitEventListenerIOS : MonoBehaviour
	{
	}
}
