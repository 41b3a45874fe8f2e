/*
 * Contract for a pending field change: encode it, merge it with an earlier change, and apply it to
 * a value.
 */
using UnityEngine;
using NCMB;

namespace NCMB.Internal {
	internal interface INCMBFieldOperation
	{
		object Encode ();
		INCMBFieldOperation MergeWithPrevious (INCMBFieldOperation previous);

		object Apply(object oldValue, NCMBObject obj, string key);
	}
}
