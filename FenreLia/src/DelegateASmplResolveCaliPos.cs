/*
 * Defines a void callback type that takes one Protocol_LC680_ASmpl.CaliPosData value and hands it
 * to whatever handler is attached.
 */
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Dalvanix;
using SzIDataService;
using CyroDor;
using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;



namespace FenreLia
{
	/// <summary>
	/// Invoking a null instance throws NullReferenceException, so callers should invoke through
	/// ?.Invoke or check for null first.
	/// </summary>
	public delegate void DelegateASmplResolveCaliPos(Protocol_LC680_ASmpl.CaliPosData cp);



}
