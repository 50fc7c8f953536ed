/*
 * Pairs a name with a float retainT and orders instances by retainT ascending, so sorting arranges
 * them by that value.
 */
using System;

namespace General.ChromProc {
	class CmpdName:IComparable {
		public string name = null;
		public float retainT = 0;
		public CmpdName(string name, float retainT) {
			this.name = name;
			this.retainT = retainT;
		}

		public int CompareTo(object obj) {
			CmpdName cmpdName = obj as CmpdName;
			return retainT.CompareTo(cmpdName.retainT);
		}
	}
}
