/*
 * An integer-backed enum with three values numbered zero to two.
 */
namespace prinolio.calcu
{
	public enum Original: int
	{
		Ignore=0,
		With=1,
		Pass=2,
	}
}
