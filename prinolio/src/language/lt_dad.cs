/*
 * Supplies the diode-array view's captions on top of the shared caption set. lt_dad derives from
 * lt_prinolio, so each getter here calls the inherited ps with Chinese, English and Japanese text,
 * and the base picks one entry by the current language setting each time the property is read.
 */
namespace prinolio.language
{
	public class lt_dad : lt_prinolio
	{
	//dad
	public string DAD                        {get {return ps("二极管阵列", "DAD", "ダイオード列");}}
	/// <summary>
	/// The English and Japanese entries begin with a space, and ps returns that space as part of
	/// the text.
	/// </summary>
	public string Import                     {get {return ps("导入", " Import", " インプット");}}
	public string Add_waveChrom              {get {return ps("添加色谱线",    "Add Chrom.",   "クロマトラインを追加");}}
	public string Add_timeSpec               {get {return ps("添加光谱线",    "Add Spectral",   "スペクトルラインを追加");}}
	public string Reset_waves                {get {return ps("重置色谱线",    "Reset Chroms", "クロマトラインをリセット");}}
	public string Reset_times                {get {return ps("重置光谱线",    "Reset Spectrals", "スペクトルラインをリセット");}}
	public string CreateChroms               {get {return ps("创建系谱图",    "Create LstChroms", "クロマトを作る");}}
	public string ResetView                  {get {return ps("重置观察点",    "Reset View", "ビューをリセット");}}
	public string DadColor                   {get {return ps("DAD颜色",    "DadColor", "ダイオード列カラー");}}
	public string Signal                     {get {return ps("信号",    "Signal", "信号");}}
	public string Color                      {get {return ps("颜色",    "Color", "カラー");}}
	}
}
