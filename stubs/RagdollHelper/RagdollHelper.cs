// Replacement for the RagdollHelper script: ragdolled true makes the bone bodies below the object
// move by physics and turns its Animator off; false makes them kinematic and turns it back on.
using UnityEngine;

public class RagdollHelper : MonoBehaviour
{
	bool limp;

	public bool ragdolled
	{
		get { return limp; }
		set
		{
			limp = value;
			foreach (Rigidbody rb in gameObject.GetComponentsInChildren<Rigidbody>())
			{
				if (rb.gameObject != gameObject) rb.isKinematic = !value;
			}
			Animator anim = GetComponent<Animator>();
			if (anim != null) anim.enabled = !value;
		}
	}
}
