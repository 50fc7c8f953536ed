using System;

namespace prinolio.cdf
{
	/// <summary>
	/// The type of objects within a NetCDF file. NOTE: Only these types are supported
	/// by this implementation!
	/// </summary>
	public enum NC_Type : int 
	{
		/// <summary>
		/// Type: 1 byte byte
		/// </summary>
		NC_BYTE = 1, 
		/// <summary>
		/// Type: 1 byte ascii chars 
		/// </summary>
		NC_CHAR = 2, 
		/// <summary>
		/// Type: 2 byte shorts 
		/// </summary>
		NC_SHORT = 3, 
		/// <summary>
		/// Type: 4 byte ints 
		/// </summary>
		NC_INT = 4, 
		/// <summary>
		/// Type: 4 byte floats 
		/// </summary>
		NC_FLOAT  = 5, 
		/// <summary>
		/// Type: 8 byte doubles  
		/// </summary>
		NC_DOUBLE = 6,
	}
}
