/*
 * Concrete, attachable VirtualButtonAbstractBehaviour; it adds no members of its own.
 */
using UnityEngine;


namespace Vuforia
{
		public class VirtualButtonBehaviour : VirtualButtonAbstractBehaviour
		{
		}
}
