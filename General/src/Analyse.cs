/*
 * Makes the base analysis build General Peak objects through the NewPeak override, and finds the
 * first peak in mpeaks whose cmpd is the given compound, or null.
 */
using peak = prinolio.analysis.peak;
using Point = System.Drawing.Point;

namespace General
{
	public class Analyse : prinolio.analysis.analyse
	{
		public Analyse( prinolio.cdf.mycdf cdf ) : base( cdf ) { }

		protected override peak NewPeak( prinolio.analysis.analyse analyse, bool positive )
		{
			return new Peak( analyse, positive );
		}

		public Peak RetPeak( Compound compound )
		{
			for( int i = 0; i < this.mpeaks.Count; i++ )
			{
				Peak p = this.mpeaks[i] as Peak;
				{
					if( p.cmpd == compound ) return p;
				}
			}
			return null;
		}
	}
}
