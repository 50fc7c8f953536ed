/*
 * Pairs a name with a float amount, starting empty and zero.
 */
namespace General {
	class iManuAmount {
		public string name = "";
		public float amount = 0;
	}
}
