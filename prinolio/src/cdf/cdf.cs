/*
 * Maps a netCDF chromatography dataset onto this class's public fields by name, in both
 * directions. Load lets the base class parse the file into gDimArr, gAttrArr and gVarArr, resets
 * the fields with Init, and copies dimensions, global attributes, variables and each variable's
 * own attributes into fields of the same name using reflection. Save goes the other way: it pushes
 * the fields into those same arrays, updating entries that already exist and appending the rest,
 * then hands writing to the base class. Dimensions are written before variables because new
 * variables look up their dimensions by name.
 */
using System;
using static prinolio.myTxt;

namespace prinolio.cdf
{
	/// <summary>
	/// Public field names double as netCDF names. read and ReadDimision find fields with
	/// GetType().GetField, so renaming a field stops it from loading, and the string literals in
	/// the Write methods must be kept in step with the field names.
	/// </summary>
	public class cdf : aia, IDisposable
	{
		/// <summary>
		/// Init overwrites these values on every Load, except basefile_name, which keeps whatever
		/// value it already holds.
		/// </summary>
		public string dataset_completeness = "";    public string aia_template_revision = "";
		public string netcdf_revision = "";         public string languages = "";
		public string dataset_origin = "";          public string dataset_owner = "";
		public float constant_volume = 100;         public float sample_amount = 1.0f;
		public float sample_injection_volume = 10f; public string sample_id_comments = "";
		public string detection_method_name = "";   public string basefile_name = "";
		public string detector_name = "";           public string detection_method_comments = "";
		public string injection_date_time_stamp = "";public string detector_unit = "";
		public string retention_unit = "";          public string separation_experiment_type = "";
		public string operator_name = "";           public string peak_amount_unit = "";

		/// <summary>
		/// These dimension lengths are set from the file by ReadDimision. On save, point_number and
		/// peak_number are recomputed from the data.
		/// </summary>
		public uint _2_byte_string;
		public uint _32_byte_string;
		public uint point_number;
		public uint peak_number;
		/// <summary>
		/// Holds boxed floats. read appends to this list, and LockToArray converts it with
		/// ToArray(typeof(float)), which throws if any element is not a float.
		/// </summary>
		public System.Collections.ArrayList ordinate_values = new System.Collections.ArrayList();

		public float detector_maximum_value;
		public float detector_minimum_value;
		public float actual_run_time_length;
		public float actual_delay_time;
		public float actual_sampling_interval;
		public string uniform_sampling_flag = "Y";
		public string peak_name;
		public string peak_start_detection_code;
		public string peak_stop_detection_code;
		/// <summary>
		/// Save takes peak_number from peak_retention_time.Length, so every per-peak array is
		/// written against that one length.
		/// </summary>
		public float[] peak_retention_time;
		public float[] peak_start_time;
		public float[] peak_end_time;
		public float[] peak_width;
		public float[] peak_area;
		public float[] peak_height;
		public float[] peak_amount;
		public float[] baseline_start_time;
		public float[] baseline_start_value;
		public float[] baseline_stop_time;
		public float[] baseline_stop_value;


		/// <summary>
		/// Arrays are reset to empty rather than null because VarsCheckAppend skips null values,
		/// and empty arrays still get written. For example, an aia.version of 1 gives the template
		/// revision "1.0".
		/// </summary>
		protected virtual void Init()
		{
			_2_byte_string = 2; _32_byte_string = 32; point_number = peak_number = 0;
			dataset_completeness = "C1+C2"; aia_template_revision = prinolio.cdf.aia.version.ToString() + ".0";
			netcdf_revision		= "2.0";
			languages			= "English";
			dataset_origin		= "zalsanor";
			dataset_owner		= "Administrator";
			constant_volume		= 100;
			sample_amount		= 1f;
			sample_injection_volume = 10f;
			sample_id_comments	= "sample_id";
			detection_method_name		= "(Default).ic";
			detector_name		= "UV detecter";
			detection_method_comments	= "254 nm";
			injection_date_time_stamp	= "20021024101010-0001";
			detector_unit		= "mV";
			retention_unit		= "seconds";
			separation_experiment_type	= "HPLC/GC";
			operator_name		= "Administrator";
			peak_amount_unit	= "-";

			detector_maximum_value = 0;
			detector_minimum_value = 0;
			actual_run_time_length = 0;
			actual_delay_time = 0;
			actual_sampling_interval = 0;
			ordinate_values.Clear();
			uniform_sampling_flag = "Y";
			peak_name = "";
			peak_start_detection_code	= "";
			peak_stop_detection_code	= "";
			peak_retention_time = new float[0];
			peak_start_time = new float[0];
			peak_end_time = new float[0];
			peak_width = new float[0];
			peak_area = new float[0];
			peak_height = new float[0];
			peak_amount = new float[0];
			baseline_start_time = new float[0];
			baseline_start_value = new float[0];
			baseline_stop_time = new float[0];
			baseline_stop_value = new float[0];
		}
		public override bool Load(string file, bool silence)
		{
			// If the base parse fails, no field is touched and Load reports failure.
			if(!base.Load(file, silence))return false;
			// Init must run before any reading. Without it, names missing from the file would keep
			// values from a previous load, and ordinate_values would append to stale points.
			Init();
			foreach(DimArr.Dim d in gDimArr.dims)
				ReadDimision(d);
			// A false from ReadAttributes skips every variable, yet Load still returns true.
			// ReadAttribute as written always returns true, so only an override reaches this path.
			if(!ReadAttributes()) return true;
			foreach(VarArr.Var v in gVarArr.vars)
				ReadVariable(v);
			ToStringArr();
			return true;
		}
		/// <summary>
		/// A dimension with no matching field is ignored. The stored dimLength value must match the
		/// field's type exactly, or SetValue throws.
		/// </summary>
		protected virtual void ReadDimision(DimArr.Dim dim)
		{
			string dimName = g.Str(dim.name);
			System.Reflection.FieldInfo field = GetType().GetField(dimName);
			if(field == null)return;
			field.SetValue(this, dim.dimLength);
		}
		protected virtual bool ReadAttributes()
		{
			foreach(AttrArr.Attr attr in gAttrArr.attrs)
				if(!ReadAttribute(attr))
					return false;
			return true;
		}
		/// <summary>
		/// The result of read is discarded here, so an unknown or unparsable attribute never stops
		/// the loop.
		/// </summary>
		protected virtual bool ReadAttribute(AttrArr.Attr attr)
		{
			read(attr.name, attr.data);
			return true;
		}
		/// <summary>
		/// A variable's own attributes, such as uniform_sampling_flag on ordinate_values, are
		/// matched against fields in the same way as global ones.
		/// </summary>
		protected virtual void ReadVariable(VarArr.Var var)
		{
			read(var.name, var.data);
			foreach(AttrArr.Attr attr in var.spAttrArr.attrs)
				read(attr.name, attr.data);
		}
		protected virtual bool read(byte[] name, DataArr data)
		{
			string fieldName = g.Str(name);
			try
			{
				System.Reflection.FieldInfo field = GetType().GetField(fieldName);
				// An unknown name or empty data returns false silently, without showing a message.
				if(field == null || data.ElemsNum == 0)return false;
				// Points are appended one by one to the list, because this field is an ArrayList
				// rather than a float[].
				if(fieldName == "ordinate_values")
				{
					for(int i = 0; i < data.floats.Length; i++)
						this.ordinate_values.Add(data.floats[i]);
					return true;
				}
				// Each supported type is stored only when the netCDF type matches. On a mismatch
				// the field keeps its old value, yet read still returns true.
				if(field.FieldType.IsArray)
				{
					if(field.FieldType == typeof(bool[]))
					{
						if(data.nc_type == NC_Type.NC_BYTE)
						{
							bool[] b = new bool[data.ElemsNum];
							for(int i = 0; i < b.Length; i++)
								b[i] = data.bytes[i] != 0;
							field.SetValue(this, b);
						}
						return true;
					}
					if(field.FieldType == typeof(byte[]))
					{
						if(data.nc_type == NC_Type.NC_BYTE)
							field.SetValue(this, data.bytes);
						return true;
					}
					if(field.FieldType == typeof(float[]))
					{
						if(data.nc_type == NC_Type.NC_FLOAT)
							field.SetValue(this, data.floats);
						return true;
					}
				}
				else
				{
					if(field.FieldType == typeof(string))
					{
						// NUL padding is removed from the end, so the bytes "mV\0\0" become "mV".
						if(data.nc_type == NC_Type.NC_CHAR)
							field.SetValue(this, g.Str(data.bytes).TrimEnd('\0'));
						return true;
					}
					if(field.FieldType == typeof(bool))
					{
						if(data.nc_type == NC_Type.NC_BYTE)
							field.SetValue(this, data.bytes[0] != 0);
						return true;
					}
					if(field.FieldType == typeof(float))
					{
						switch(data.nc_type)
						{
							case NC_Type.NC_FLOAT: field.SetValue(this, data.floats[0]); break;
							case NC_Type.NC_CHAR:
								// Numbers stored as text are parsed with the invariant culture.
								// For example, " 1,000.5\0" becomes "1,000.5", which parses to
								// 1000.5 because thousands separators are allowed. Text that
								// cannot be parsed stores NaN.
								string str = System.Text.Encoding.ASCII.GetString(data.bytes).Replace("\0", "").Trim();
								float tmp;
								if(!float.TryParse(str, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out tmp))tmp = float.NaN;
								field.SetValue(this, tmp);
								break;
						}
						return true;
					}
				}
				// Reached for field types not handled above, such as the uint dimension fields. A
				// message box is shown and read returns false.
				System.Windows.Forms.MessageBox.Show(Prinolio.ParseFail + fieldName, "CDF", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				return false;
			}
			catch(Exception e)
			{
				// Any exception during conversion or SetValue is reported the same way and turned
				// into false, so the caller moves on to the next name.
				System.Windows.Forms.MessageBox.Show(Prinolio.ParseFail + fieldName + "\n" + e.Message, "CDF", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				return false;
			}
		}


		public byte[] UserSignBytes;
		/// <summary>
		/// The order matters. Dimensions must exist in gDimArr before WriteVariables adds new
		/// variables that name them.
		/// </summary>
		public override bool Save(ref string file)
		{
			this.WriteDimisions();
			this.WriteAttributes();
			this.WriteVariables();
			return base.Save(ref file);
		}
		protected virtual void WriteDimisions()
		{
			DimsCheckAppend("_2_byte_string", this._2_byte_string);
			DimsCheckAppend("_32_byte_string", this._32_byte_string);
			// The counts follow the data, so the dimensions match the variables written.
			point_number = (uint)ordinate_values.Count; peak_number = (uint)peak_retention_time.Length;
			DimsCheckAppend("point_number", this.point_number);
			DimsCheckAppend("peak_number", this.peak_number);
		}

		/// <summary>
		/// An existing dimension is updated in place and a missing one is appended. Entries read
		/// from the file that are not named here stay as they were.
		/// </summary>
		private void DimsCheckAppend(string name, uint value)
		{
			for(int i = 0; i < gDimArr.dims.Length; i++)
				if(gDimArr.dims[i].Name == name)
				{ gDimArr.dims[i].dimLength = value; return; }
			gDimArr.AddDim(name, value);
		}

		public virtual void WriteAttributes()
		{
			AttrsCheckAppend("dataset_completeness", dataset_completeness);
			AttrsCheckAppend("aia_template_revision", aia_template_revision);
			AttrsCheckAppend("netcdf_revision", netcdf_revision);
			AttrsCheckAppend("languages", languages);
			AttrsCheckAppend("dataset_origin", dataset_origin);
			AttrsCheckAppend("dataset_owner", dataset_owner);
			AttrsCheckAppend("constant_volume", this.constant_volume);
			AttrsCheckAppend("sample_amount", this.sample_amount);
			AttrsCheckAppend("sample_injection_volume", this.sample_injection_volume);
			AttrsCheckAppend("sample_id_comments", sample_id_comments);
			AttrsCheckAppend("detection_method_name", detection_method_name);
			AttrsCheckAppend("basefile_name", basefile_name);
			AttrsCheckAppend("detector_name", detector_name);
			AttrsCheckAppend("detection_method_comments", detection_method_comments);
			AttrsCheckAppend("injection_date_time_stamp", injection_date_time_stamp);
			AttrsCheckAppend("detector_unit", detector_unit);
			AttrsCheckAppend("retention_unit", retention_unit);
			AttrsCheckAppend("separation_experiment_type", separation_experiment_type);
			AttrsCheckAppend("operator_name", operator_name);
			AttrsCheckAppend("peak_amount_unit", peak_amount_unit);
		}
		/// <summary>
		/// The value is passed as an object, so data.SetValue chooses how it is encoded from its
		/// runtime type.
		/// </summary>
		protected void AttrsCheckAppend(string name, object value)
		{
			for(int i = 0; i < gAttrArr.attrs.Length; i++)
				if(gAttrArr.attrs[i].Name == name)
				{ gAttrArr.attrs[i].data.SetValue(name, value); return; }
			gAttrArr.AddAttr(name, value);
		}

		float[] fs = null;
		/// <summary>
		/// Takes a float[] snapshot of ordinate_values into fs just before it is written.
		/// </summary>
		protected void LockToArray()
		{
			fs = (float[])ordinate_values.ToArray(typeof(float));
		}
		protected virtual void WriteVariables()
		{
			VarsCheckAppend("detector_maximum_value", detector_maximum_value);
			VarsCheckAppend("detector_minimum_value", detector_minimum_value);
			VarsCheckAppend("actual_run_time_length", this.actual_run_time_length);
			VarsCheckAppend("actual_sampling_interval", this.actual_sampling_interval);
			VarsCheckAppend("actual_delay_time", this.actual_delay_time);

			LockToArray();
			AttrArr				 a = VarsCheckAppend("ordinate_values", fs, "point_number");
			// The ordinate variable's attribute list is cleared, so after saving it holds only
			// uniform_sampling_flag.
			a.Clear(); a.AddAttr("uniform_sampling_flag", uniform_sampling_flag);

			VarsCheckAppend("peak_name", peak_name, "peak_number", "_32_byte_string");
			VarsCheckAppend("peak_start_detection_code", peak_start_detection_code, "peak_number", "_2_byte_string");
			VarsCheckAppend("peak_stop_detection_code", peak_stop_detection_code, "peak_number", "_2_byte_string");
			VarsCheckAppend("peak_retention_time", this.peak_retention_time, "peak_number");
			VarsCheckAppend("peak_start_time", this.peak_start_time, "peak_number");
			VarsCheckAppend("peak_end_time", this.peak_end_time, "peak_number");
			VarsCheckAppend("peak_width", this.peak_width, "peak_number");
			VarsCheckAppend("peak_area", this.peak_area, "peak_number");
			VarsCheckAppend("peak_height", this.peak_height, "peak_number");
			VarsCheckAppend("peak_amount", this.peak_amount, "peak_number");
			VarsCheckAppend("baseline_start_time", this.baseline_start_time, "peak_number");
			VarsCheckAppend("baseline_start_value", this.baseline_start_value, "peak_number");
			VarsCheckAppend("baseline_stop_time", this.baseline_stop_time, "peak_number");
			VarsCheckAppend("baseline_stop_value", this.baseline_stop_value, "peak_number");
		}
		/// <summary>
		/// A null value writes nothing and returns null. An existing variable has only its data
		/// replaced, keeping its original dimensions. A new variable resolves its dimension names
		/// against gDimArr, and with no names it is written as a scalar.
		/// </summary>
		protected AttrArr VarsCheckAppend(string name, object value, params string[] dims)
		{
			if(value == null)return null;
			for(int i = 0; i < gVarArr.vars.Length; i++)
				if(gVarArr.vars[i].Name == name)
				{ gVarArr.vars[i].data.SetValue(name, value); return gVarArr.vars[i].spAttrArr; }
			VarArr.Var var;
			if(dims.Length > 0) var = gVarArr.AddVar(name, gDimArr, dims); else var = gVarArr.AddVar(name, null, new string[0]);
			var.data.SetValue(name, value);
			return var.spAttrArr;
		}

		public void Dispose(){}
	}
}
