// Stand-in for the Xft weapon-trail renderer: dest() stops the trail; nothing is drawn.
using UnityEngine;

namespace Xft
{
	public class XWeaponTrail : MonoBehaviour
	{
		public void dest()
		{
			enabled = false;
		}
	}
}
