/*
 * Edits the autosampler's system parameters and shows read-only installation info from the device.
 * Two paths share the same controls: ConvertToData and ConvertToPage copy between the controls and
 * ucData's SysParam, while the View buttons give Ctrls[0] a callback that later fills the controls
 * through Invoke. Set builds a SysParam from the controls and sends it to the device without
 * storing it in ucData. Syringe speed counts from 1 in SysParam and from 0 in the list.
 */
using SelbeRo.CtrlUC;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SzUtil;
using log4net;
using SzCtrlSpark.Data;

namespace SzCtrlSpark.Win
{
	/// <summary>
	/// Panel for the autosampler system parameters. ConvertToData and ConvertToPage move values
	/// between the controls and the method data, while the buttons read from or write to the device
	/// through Ctrls[0].
	/// </summary>
	public class ASmplUC_Spark : MyBaseUC
	{
		/// <summary>
		/// One logger for the class, named after the declaring type; the three click handlers write
		/// failures to it.
		/// </summary>
		private static ILog log = LogManager.GetLogger( MethodBase.GetCurrentMethod( ).DeclaringType );

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox gbSysSet;
		private System.Windows.Forms.ComboBox cbSyringeVolume;
		private System.Windows.Forms.NumericUpDown nudLoopVolume;
		private System.Windows.Forms.Label lbTrayType;
		private System.Windows.Forms.Label lbSyringeVolume;
		private System.Windows.Forms.Label lbLoopVolume;
		private System.Windows.Forms.Label lbISS;
		private System.Windows.Forms.Label lbSSV;
		private System.Windows.Forms.Label lbTrayCooling;
		private System.Windows.Forms.Label lbPrepMode;
		/// <summary>
		/// These five value labels change only in ConvertToSysInfoPage; ConvertToPage and
		/// ConvertToData never read or write them.
		/// </summary>
		private System.Windows.Forms.Label lbTrayTypeValue;
		private System.Windows.Forms.Label lbISSValue;
		private System.Windows.Forms.Label lbSSVValue;
		private System.Windows.Forms.Label lbTrayCoolingValue;
		private System.Windows.Forms.Label lbPrepModeValue;
		private System.Windows.Forms.Button btnSet;
		private System.Windows.Forms.Button btnView;
		private System.Windows.Forms.CheckBox ckbTrayCoolingOn;
		private System.Windows.Forms.GroupBox gbInjectionMode;
		private System.Windows.Forms.Label lbSampleNeedleHeight;
		private System.Windows.Forms.NumericUpDown nudSampleNeedleHeight;
		private System.Windows.Forms.ComboBox cbSyringeSpeed;
		private System.Windows.Forms.Label lbSyringeSpeed;
		private System.Windows.Forms.CheckBox ckbUseAirSegment;
		private System.Windows.Forms.CheckBox ckbUseHeadSpacePressure;
		private System.Windows.Forms.Button btnViewInfo;
		/// <summary>
		/// All three radio buttons sit in gbInjectionMode, so checking one clears the other two.
		/// </summary>
		private System.Windows.Forms.RadioButton rbInjModePickup;
		private System.Windows.Forms.RadioButton rbInjModeFull;
		private System.Windows.Forms.RadioButton rbInjModePart;

		public ASmplUC_Spark( string id, SelbeRo.UserCtrls.MyCtrlsForm ctrlsForm, SzIDataService.Service.ICtrlService ctrlService )
			: base( id, ctrlsForm, ctrlService ) {
			InitializeComponent( );
			this.ucName = Lang.PS( "自动进样器" );
			// The panel's data object is built from the same service and id as the base control,
			// so ConvertToData and ConvertToPage read and write one shared SysParam slot.
			this.ucData = new ASmplUCData_Spark( ctrlService, id );

			// The items are added as int values rather than text, so SelectedItem can be cast back
			// to int and a stored int matches an item by Equals, e.g. a stored 1000 selects the
			// third entry.
			cbSyringeVolume.Items.Clear( );
			cbSyringeVolume.Items.Add( 250 );
			cbSyringeVolume.Items.Add( 500 );
			cbSyringeVolume.Items.Add( 1000 );

			// Index 1 selects 500 as the default syringe volume.
			cbSyringeVolume.SelectedIndex = 1;

			// The order low, normal, high is what ties index 0, 1, 2 to stored speeds 1, 2, 3.
			cbSyringeSpeed.Items.Clear( );
			cbSyringeSpeed.Items.Add( Lang.PS( "低" ) );
			cbSyringeSpeed.Items.Add( Lang.PS( "正常" ) );
			cbSyringeSpeed.Items.Add( Lang.PS( "高" ) );
			// Index 1 selects the normal speed as the default.
			cbSyringeSpeed.SelectedIndex = 1;

			this.btnView.Text = Lang.PS( "查看" );
			this.btnSet.Text = Lang.PS( "设置" );
			btnViewInfo.Text = Lang.PS( "查看" );

			lbPrepMode.Text = Lang.PS( "制备模式" );
			lbTrayCooling.Text = Lang.PS( "盘制冷" );
			// SSV and ISS stay as literal text and are not passed through Lang.PS.
			lbSSV.Text = "SSV";
			lbISS.Text = "ISS";
			lbLoopVolume.Text = Lang.PS( "进样环体积" );
			lbSampleNeedleHeight.Text = Lang.PS( "进样针高度" );
			lbSyringeSpeed.Text = Lang.PS( "注射器速度" );
			lbSyringeVolume.Text = Lang.PS( "注射器体积" );
			lbTrayType.Text = Lang.PS( "盘类型" );
			rbInjModeFull.Text = Lang.PS( "满环进样" );
			rbInjModePart.Text = Lang.PS( "部分进样" );
			rbInjModePickup.Text = Lang.PS( "无损进样" );
			ckbUseAirSegment.Text = Lang.PS( "空气段" );
			ckbUseHeadSpacePressure.Text = Lang.PS( "顶空压力" );
			ckbTrayCoolingOn.Text = Lang.PS( "盘制冷制热" );
			gbInjectionMode.Text = Lang.PS( "进样模式" );
			gbSysSet.Text = Lang.PS( "系统设置" );

			// Clear the designer placeholder text until the device info is read with btnViewInfo.
			lbISSValue.Text = lbTrayTypeValue.Text = lbPrepModeValue.Text = lbSSVValue.Text = lbTrayCoolingValue.Text = "";
		}

		/// <summary>
		/// Builds a new SysParam on each call and replaces data.sysParam, so fields that SysParam
		/// has but this panel does not set keep their default values.
		/// </summary>
		public override void ConvertToData( ) {
			var data = ucData as ASmplUCData_Spark;
			SysParam param = new SysParam( );
			// nudLoopVolume has no decimal places, so its value is already whole and ToInt32 loses
			// nothing.
			param.LoopVolume = decimal.ToInt32(nudLoopVolume.Value);
			param.SampleNeedleHeight = decimal.ToSingle( nudSampleNeedleHeight.Value );
			// The items are boxed ints, so this unboxing cast needs an int item and a selection;
			// with no selection SelectedItem is null and the cast throws.
			param.SyringeVolume = (int)cbSyringeVolume.SelectedItem;
			// Stored 1-based like the device value (1 = low), as the info text reads it.
			param.SyringeSpeed = cbSyringeSpeed.SelectedIndex + 1;
			// Undef is stored only when no radio button is checked, which can happen after loading
			// an unknown mode.
			param.InjectionMode = rbInjModeFull.Checked ? (int)InjectionModeEnum.Full :
				rbInjModePart.Checked ? (int)InjectionModeEnum.Part :
				rbInjModePickup.Checked ? (int)InjectionModeEnum.NoLoss : (int)InjectionModeEnum.Undef;
			param.UseAirSegment = ckbUseAirSegment.Checked;
			param.UseHeadSpacePressure = ckbUseHeadSpacePressure.Checked;
			param.IsTrayCoolingHeaterOn = ckbTrayCoolingOn.Checked;
			data.sysParam = param;
		}

		/// <summary>
		/// Needs data.sysParam to be set first; the order of assignments below does not matter,
		/// because each control is set on its own.
		/// </summary>
		protected override void ConvertToPage( ) {
			var data = ucData as ASmplUCData_Spark;
			// Throws if the stored loop volume lies outside the control's 0..500 range.
			nudLoopVolume.Value = data.sysParam.LoopVolume;
			// The needle height control allows 2 to 6 in steps of 0.5 with one decimal place, for
			// example 2.0, 2.5 … 6.0; a stored value outside 2..6 throws.
			nudSampleNeedleHeight.Value = Convert.ToDecimal( data.sysParam.SampleNeedleHeight );
			// A stored speed of 0 gives index -1, which clears the selection, and ConvertToData
			// then writes back 0; a value above 3 throws.
			cbSyringeSpeed.SelectedIndex = data.sysParam.SyringeSpeed - 1;
			// If SyringeVolume matches none of 250, 500 or 1000, no item is selected for that
			// value.
			cbSyringeVolume.SelectedItem = data.sysParam.SyringeVolume;
			// The three radio buttons share one group, so at most one ends up checked; an Undef or
			// unknown mode leaves all three cleared.
			rbInjModeFull.Checked = data.sysParam.InjectionMode == (int)InjectionModeEnum.Full;
			rbInjModePart.Checked = data.sysParam.InjectionMode == (int)InjectionModeEnum.Part;
			rbInjModePickup.Checked = data.sysParam.InjectionMode == (int)InjectionModeEnum.NoLoss;
			ckbTrayCoolingOn.Checked = data.sysParam.IsTrayCoolingHeaterOn;
			ckbUseAirSegment.Checked = data.sysParam.UseAirSegment;
			ckbUseHeadSpacePressure.Checked = data.sysParam.UseHeadSpacePressure;
		}

		/// <summary>
		/// ViewSysParam receives ConvertToSysParamPage as a callback, so the controls change only
		/// when the device layer calls it back. If Ctrls[0] is not an IUCASampler_Spark, the
		/// as-cast gives null and the call throws into the catch below.
		/// </summary>
		private void btnView_Click( object sender, EventArgs e ) {
			try {
				( Ctrls[0] as IUCASampler_Spark ).ViewSysParam( ConvertToSysParamPage );
			}
			catch( Exception ex ) {
				// Every device call from a button logs the message and stack trace and reports the
				// message to the user instead of letting it escape the click handler.
				log.Error( ex.Message );
				log.Error( ex.StackTrace );
				MessageBox.Show( ex.Message );
			}
		}

		/// <summary>
		/// Sends the values on screen directly to the device. ucData stays unchanged, so the method
		/// data keeps its old values until ConvertToData runs.
		/// </summary>
		private void btnSet_Click( object sender, EventArgs e ) {
			try {
				SysParam param = new SysParam( );
				// The explicit decimal-to-int cast truncates, which is exact here because the loop
				// volume control shows no decimals.
				param.LoopVolume = ( int )nudLoopVolume.Value;
				param.SyringeVolume = ( int )cbSyringeVolume.SelectedItem;
				param.SampleNeedleHeight = decimal.ToSingle( nudSampleNeedleHeight.Value );
				// Shift the 0-based list index to the device's 1-based speed: low, normal, high
				// become 1, 2, 3.
				param.SyringeSpeed = cbSyringeSpeed.SelectedIndex + 1;
				param.SyringeVolume = ( int )cbSyringeVolume.SelectedItem;
				param.UseAirSegment = ckbUseAirSegment.Checked;
				param.UseHeadSpacePressure = ckbUseHeadSpacePressure.Checked;
				param.IsTrayCoolingHeaterOn = ckbTrayCoolingOn.Checked;
				param.InjectionMode = rbInjModeFull.Checked ? ( int )InjectionModeEnum.Full :
					rbInjModePart.Checked ? ( int )InjectionModeEnum.Part :
					rbInjModePickup.Checked ? ( int )InjectionModeEnum.NoLoss : ( int )InjectionModeEnum.Undef;
				( Ctrls[0] as IUCASampler_Spark ).SetSysParam( param );
			}
			catch( Exception ex ) {
				log.Error( ex.Message );
				log.Error( ex.StackTrace );
				MessageBox.Show( ex.Message );
			}
		}

		/// <summary>
		/// Follows the same callback pattern as btnView, but the reply is the read-only SysInfo.
		/// </summary>
		private void btnViewInfo_Click( System.Object sender, System.EventArgs e ) {
			try {
				( Ctrls[0] as IUCASampler_Spark ).ViewSysInfo( ConvertToSysInfoPage );
			}
			catch( Exception ex ) {
				log.Error( ex.Message );
				log.Error( ex.StackTrace );
				MessageBox.Show( ex.Message );
			}
		}

		/// <summary>
		/// Fills only the five value labels, each through its own Invoke, so each label's update
		/// blocks until the UI thread has run it.
		/// </summary>
		private void ConvertToSysInfoPage( ) {
			// The info reply can arrive after the panel is closed; Invoke on a disposed label
			// would throw.
			if( this.IsDisposed )
				return;
			// SysInfo is read once, and every delegate below captures this same object.
			var param = ( Ctrls[0] as IUCASampler_Spark ).SysInfo;
			lbPrepModeValue.Invoke( new EventHandler( delegate {
				lbPrepModeValue.Text = param.IsPrepMode ? Lang.PS("是") : Lang.PS("否");
			} ) );
			lbTrayCoolingValue.Invoke( new EventHandler( delegate {
				lbTrayCoolingValue.Text = param.IsInstalledTrayCooling ? Lang.PS("已安装") : Lang.PS("未安装");
			} ) );
			lbSSVValue.Invoke( new EventHandler( delegate {
				lbSSVValue.Text = param.IsInstalledSSV ? Lang.PS("已安装") : Lang.PS("未安装");
			} ) );
			lbISSValue.Invoke( new EventHandler( delegate {
				lbISSValue.Text = param.IsInstalledISS ? Lang.PS("已安装") : Lang.PS("未安装");
			} ) );
			lbTrayTypeValue.Invoke( new EventHandler( delegate {
				// TrayType is shown as the device reports it, without translation.
				lbTrayTypeValue.Text = param.TrayType;
			} ) );
		}

		/// <summary>
		/// Updates only the controls; to carry the device values into the method data,
		/// ConvertToData has to run afterwards.
		/// </summary>
		private void ConvertToSysParamPage( ) {
			// Invoke on a disposed control throws, so a reply that arrives after the panel is
			// closed is dropped here.
			if( this.IsDisposed )
				return;
			// SysParam is read once before any update, so all controls show one snapshot even if
			// the device object changes meanwhile.
			var param = ( Ctrls[0] as IUCASampler_Spark ).SysParam;
			// This runs as a callback handed to the device layer, so each control update is
			// marshalled onto the UI thread through Invoke.
			nudLoopVolume.Invoke( new EventHandler( delegate {
				// NumericUpDown throws ArgumentOutOfRangeException outside 0..500, so a device
				// value beyond that range fails this update.
				nudLoopVolume.Value = param.LoopVolume;
			} ) );
			// The 2..6 limit from ConvertToPage applies here too. Invoke rethrows the delegate's
			// exception on the calling thread, which is the device layer's, so it does not reach
			// the catch blocks in the click handlers.
			nudSampleNeedleHeight.Invoke( new EventHandler( delegate {
				nudSampleNeedleHeight.Value = Convert.ToDecimal( param.SampleNeedleHeight );
			} ) );
			cbSyringeVolume.Invoke( new EventHandler( delegate {
				cbSyringeVolume.SelectedItem = param.SyringeVolume;
			} ) );
			cbSyringeSpeed.Invoke( new EventHandler( delegate {
				// The device counts syringe speed from 1 while the list index counts from 0, so 1
				// (low) selects index 0; btnSet adds the 1 back before sending.
				cbSyringeSpeed.SelectedIndex = param.SyringeSpeed - 1;
			} ) );
			// Each button is set true or false on its own. For mode Full, Part is cleared first,
			// then Full is checked, then Pickup is cleared, and the group leaves one button
			// checked.
			rbInjModePart.Invoke( new EventHandler( delegate {
				rbInjModePart.Checked = param.InjectionMode == ( int )InjectionModeEnum.Part;
			} ) );
			rbInjModeFull.Invoke( new EventHandler( delegate {
				rbInjModeFull.Checked = param.InjectionMode == ( int )InjectionModeEnum.Full;
			} ) );
			rbInjModePickup.Invoke( new EventHandler( delegate {
				rbInjModePickup.Checked = param.InjectionMode == ( int )InjectionModeEnum.NoLoss;
			} ) );
			ckbTrayCoolingOn.Invoke( new EventHandler( delegate {
				ckbTrayCoolingOn.Checked = param.IsTrayCoolingHeaterOn;
			} ) );
			ckbUseAirSegment.Invoke( new EventHandler( delegate {
				ckbUseAirSegment.Checked = param.UseAirSegment;
			} ) );
			ckbUseHeadSpacePressure.Invoke( new EventHandler( delegate {
				ckbUseHeadSpacePressure.Checked = param.UseHeadSpacePressure;
			} ) );
		}

		/// <summary>
		/// Disposes the designer container if it exists, then lets the base class release the child
		/// controls.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing && ( components != null ) ) {
				components.Dispose( );
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates and places the controls. Every Text set here is overwritten by the constructor,
		/// apart from the value labels, which the constructor clears. rbInjModePart starts checked,
		/// so the panel reports Part until something changes it. nudLoopVolume keeps the default
		/// minimum of 0 with a maximum of 500.
		/// </summary>
		private void InitializeComponent( ) {
			this.gbSysSet = new System.Windows.Forms.GroupBox( );
			this.ckbUseHeadSpacePressure = new System.Windows.Forms.CheckBox( );
			this.ckbUseAirSegment = new System.Windows.Forms.CheckBox( );
			this.gbInjectionMode = new System.Windows.Forms.GroupBox( );
			this.rbInjModePickup = new System.Windows.Forms.RadioButton( );
			this.rbInjModeFull = new System.Windows.Forms.RadioButton( );
			this.rbInjModePart = new System.Windows.Forms.RadioButton( );
			this.ckbTrayCoolingOn = new System.Windows.Forms.CheckBox( );
			this.btnSet = new System.Windows.Forms.Button( );
			this.btnView = new System.Windows.Forms.Button( );
			this.cbSyringeSpeed = new System.Windows.Forms.ComboBox( );
			this.cbSyringeVolume = new System.Windows.Forms.ComboBox( );
			this.nudSampleNeedleHeight = new System.Windows.Forms.NumericUpDown( );
			this.nudLoopVolume = new System.Windows.Forms.NumericUpDown( );
			this.lbSampleNeedleHeight = new System.Windows.Forms.Label( );
			this.lbSyringeSpeed = new System.Windows.Forms.Label( );
			this.lbSyringeVolume = new System.Windows.Forms.Label( );
			this.lbLoopVolume = new System.Windows.Forms.Label( );
			this.lbTrayType = new System.Windows.Forms.Label( );
			this.lbISS = new System.Windows.Forms.Label( );
			this.lbSSV = new System.Windows.Forms.Label( );
			this.lbTrayCooling = new System.Windows.Forms.Label( );
			this.lbPrepMode = new System.Windows.Forms.Label( );
			this.lbTrayTypeValue = new System.Windows.Forms.Label( );
			this.lbISSValue = new System.Windows.Forms.Label( );
			this.lbSSVValue = new System.Windows.Forms.Label( );
			this.lbTrayCoolingValue = new System.Windows.Forms.Label( );
			this.lbPrepModeValue = new System.Windows.Forms.Label( );
			this.btnViewInfo = new System.Windows.Forms.Button( );
			this.gbSysSet.SuspendLayout( );
			this.gbInjectionMode.SuspendLayout( );
			( ( System.ComponentModel.ISupportInitialize )( this.nudSampleNeedleHeight ) ).BeginInit( );
			( ( System.ComponentModel.ISupportInitialize )( this.nudLoopVolume ) ).BeginInit( );
			this.SuspendLayout( );
			// 
			// gbSysSet
			// 
			this.gbSysSet.Controls.Add( this.ckbUseHeadSpacePressure );
			this.gbSysSet.Controls.Add( this.ckbUseAirSegment );
			this.gbSysSet.Controls.Add( this.gbInjectionMode );
			this.gbSysSet.Controls.Add( this.ckbTrayCoolingOn );
			this.gbSysSet.Controls.Add( this.btnSet );
			this.gbSysSet.Controls.Add( this.btnView );
			this.gbSysSet.Controls.Add( this.cbSyringeSpeed );
			this.gbSysSet.Controls.Add( this.cbSyringeVolume );
			this.gbSysSet.Controls.Add( this.nudSampleNeedleHeight );
			this.gbSysSet.Controls.Add( this.nudLoopVolume );
			this.gbSysSet.Controls.Add( this.lbSampleNeedleHeight );
			this.gbSysSet.Controls.Add( this.lbSyringeSpeed );
			this.gbSysSet.Controls.Add( this.lbSyringeVolume );
			this.gbSysSet.Controls.Add( this.lbLoopVolume );
			this.gbSysSet.Location = new System.Drawing.Point( 16, 13 );
			this.gbSysSet.Name = "gbSysSet";
			this.gbSysSet.Size = new System.Drawing.Size( 500, 345 );
			this.gbSysSet.TabIndex = 0;
			this.gbSysSet.TabStop = false;
			this.gbSysSet.Text = "SysSet";
			// 
			// ckbUseHeadSpacePressure
			// 
			this.ckbUseHeadSpacePressure.AutoSize = true;
			this.ckbUseHeadSpacePressure.Location = new System.Drawing.Point( 299, 87 );
			this.ckbUseHeadSpacePressure.Name = "ckbUseHeadSpacePressure";
			this.ckbUseHeadSpacePressure.Size = new System.Drawing.Size( 144, 16 );
			this.ckbUseHeadSpacePressure.TabIndex = 0;
			this.ckbUseHeadSpacePressure.Text = "UseHeadSpacePressure";
			this.ckbUseHeadSpacePressure.UseVisualStyleBackColor = true;
			// 
			// ckbUseAirSegment
			// 
			this.ckbUseAirSegment.AutoSize = true;
			this.ckbUseAirSegment.Location = new System.Drawing.Point( 299, 61 );
			this.ckbUseAirSegment.Name = "ckbUseAirSegment";
			this.ckbUseAirSegment.Size = new System.Drawing.Size( 102, 16 );
			this.ckbUseAirSegment.TabIndex = 0;
			this.ckbUseAirSegment.Text = "UseAirSegment";
			this.ckbUseAirSegment.UseVisualStyleBackColor = true;
			// 
			// gbInjectionMode
			// 
			this.gbInjectionMode.Controls.Add( this.rbInjModePickup );
			this.gbInjectionMode.Controls.Add( this.rbInjModeFull );
			this.gbInjectionMode.Controls.Add( this.rbInjModePart );
			this.gbInjectionMode.Location = new System.Drawing.Point( 23, 152 );
			this.gbInjectionMode.Name = "gbInjectionMode";
			this.gbInjectionMode.Size = new System.Drawing.Size( 235, 94 );
			this.gbInjectionMode.TabIndex = 29;
			this.gbInjectionMode.TabStop = false;
			this.gbInjectionMode.Text = "InjectionMode";
			// 
			// rbInjModePickup
			// 
			this.rbInjModePickup.AutoSize = true;
			this.rbInjModePickup.Location = new System.Drawing.Point( 16, 65 );
			this.rbInjModePickup.Name = "rbInjModePickup";
			this.rbInjModePickup.Size = new System.Drawing.Size( 101, 16 );
			this.rbInjModePickup.TabIndex = 0;
			this.rbInjModePickup.TabStop = true;
			this.rbInjModePickup.Text = "InjModePickup";
			this.rbInjModePickup.UseVisualStyleBackColor = true;
			// 
			// rbInjModeFull
			// 
			this.rbInjModeFull.AutoSize = true;
			this.rbInjModeFull.Location = new System.Drawing.Point( 16, 43 );
			this.rbInjModeFull.Name = "rbInjModeFull";
			this.rbInjModeFull.Size = new System.Drawing.Size( 89, 16 );
			this.rbInjModeFull.TabIndex = 0;
			this.rbInjModeFull.TabStop = true;
			this.rbInjModeFull.Text = "InjModeFull";
			this.rbInjModeFull.UseVisualStyleBackColor = true;
			// 
			// rbInjModePart
			// 
			this.rbInjModePart.AutoSize = true;
			this.rbInjModePart.Checked = true;
			this.rbInjModePart.Location = new System.Drawing.Point( 16, 21 );
			this.rbInjModePart.Name = "rbInjModePart";
			this.rbInjModePart.Size = new System.Drawing.Size( 89, 16 );
			this.rbInjModePart.TabIndex = 0;
			this.rbInjModePart.TabStop = true;
			this.rbInjModePart.Text = "InjModePart";
			this.rbInjModePart.UseVisualStyleBackColor = true;
			// 
			// ckbTrayCoolingOn
			// 
			this.ckbTrayCoolingOn.AutoSize = true;
			this.ckbTrayCoolingOn.Location = new System.Drawing.Point( 299, 34 );
			this.ckbTrayCoolingOn.Name = "ckbTrayCoolingOn";
			this.ckbTrayCoolingOn.Size = new System.Drawing.Size( 102, 16 );
			this.ckbTrayCoolingOn.TabIndex = 28;
			this.ckbTrayCoolingOn.Text = "TrayCoolingOn";
			this.ckbTrayCoolingOn.UseVisualStyleBackColor = true;
			// 
			// btnSet
			// 
			this.btnSet.Location = new System.Drawing.Point( 263, 293 );
			this.btnSet.Name = "btnSet";
			this.btnSet.Size = new System.Drawing.Size( 75, 23 );
			this.btnSet.TabIndex = 25;
			this.btnSet.Text = "Set";
			this.btnSet.UseVisualStyleBackColor = true;
			this.btnSet.Click += new System.EventHandler( this.btnSet_Click );
			// 
			// btnView
			// 
			this.btnView.Location = new System.Drawing.Point( 167, 293 );
			this.btnView.Name = "btnView";
			this.btnView.Size = new System.Drawing.Size( 75, 23 );
			this.btnView.TabIndex = 24;
			this.btnView.Text = "View";
			this.btnView.UseVisualStyleBackColor = true;
			this.btnView.Click += new System.EventHandler( this.btnView_Click );
			// 
			// cbSyringeSpeed
			// 
			this.cbSyringeSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSyringeSpeed.FormattingEnabled = true;
			this.cbSyringeSpeed.Location = new System.Drawing.Point( 167, 121 );
			this.cbSyringeSpeed.Name = "cbSyringeSpeed";
			this.cbSyringeSpeed.Size = new System.Drawing.Size( 91, 20 );
			this.cbSyringeSpeed.TabIndex = 23;
			// 
			// cbSyringeVolume
			// 
			this.cbSyringeVolume.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSyringeVolume.FormattingEnabled = true;
			this.cbSyringeVolume.Location = new System.Drawing.Point( 167, 93 );
			this.cbSyringeVolume.Name = "cbSyringeVolume";
			this.cbSyringeVolume.Size = new System.Drawing.Size( 91, 20 );
			this.cbSyringeVolume.TabIndex = 23;
			// 
			// nudSampleNeedleHeight
			// 
			this.nudSampleNeedleHeight.DecimalPlaces = 1;
			this.nudSampleNeedleHeight.Increment = new decimal( new int[] { 5, 0, 0, 65536 } );
			this.nudSampleNeedleHeight.Location = new System.Drawing.Point( 167, 61 );
			this.nudSampleNeedleHeight.Maximum = new decimal( new int[] { 6, 0, 0, 0 } );
			this.nudSampleNeedleHeight.Minimum = new decimal( new int[] { 2, 0, 0, 0 } );
			this.nudSampleNeedleHeight.Name = "nudSampleNeedleHeight";
			this.nudSampleNeedleHeight.Size = new System.Drawing.Size( 91, 21 );
			this.nudSampleNeedleHeight.TabIndex = 22;
			this.nudSampleNeedleHeight.Value = new decimal( new int[] { 2, 0, 0, 0 } );
			// 
			// nudLoopVolume
			// 
			this.nudLoopVolume.Location = new System.Drawing.Point( 167, 33 );
			this.nudLoopVolume.Maximum = new decimal( new int[] { 500, 0, 0, 0 } );
			this.nudLoopVolume.Name = "nudLoopVolume";
			this.nudLoopVolume.Size = new System.Drawing.Size( 91, 21 );
			this.nudLoopVolume.TabIndex = 22;
			// 
			// lbSampleNeedleHeight
			// 
			this.lbSampleNeedleHeight.AutoSize = true;
			this.lbSampleNeedleHeight.Location = new System.Drawing.Point( 21, 64 );
			this.lbSampleNeedleHeight.Name = "lbSampleNeedleHeight";
			this.lbSampleNeedleHeight.Size = new System.Drawing.Size( 113, 12 );
			this.lbSampleNeedleHeight.TabIndex = 15;
			this.lbSampleNeedleHeight.Text = "SampleNeedleHeight";
			// 
			// lbSyringeSpeed
			// 
			this.lbSyringeSpeed.AutoSize = true;
			this.lbSyringeSpeed.Location = new System.Drawing.Point( 21, 124 );
			this.lbSyringeSpeed.Name = "lbSyringeSpeed";
			this.lbSyringeSpeed.Size = new System.Drawing.Size( 77, 12 );
			this.lbSyringeSpeed.TabIndex = 15;
			this.lbSyringeSpeed.Text = "SyringeSpeed";
			// 
			// lbSyringeVolume
			// 
			this.lbSyringeVolume.AutoSize = true;
			this.lbSyringeVolume.Location = new System.Drawing.Point( 21, 96 );
			this.lbSyringeVolume.Name = "lbSyringeVolume";
			this.lbSyringeVolume.Size = new System.Drawing.Size( 83, 12 );
			this.lbSyringeVolume.TabIndex = 15;
			this.lbSyringeVolume.Text = "SyringeVolume";
			// 
			// lbLoopVolume
			// 
			this.lbLoopVolume.AutoSize = true;
			this.lbLoopVolume.Location = new System.Drawing.Point( 21, 35 );
			this.lbLoopVolume.Name = "lbLoopVolume";
			this.lbLoopVolume.Size = new System.Drawing.Size( 65, 12 );
			this.lbLoopVolume.TabIndex = 18;
			this.lbLoopVolume.Text = "LoopVolume";
			// 
			// lbTrayType
			// 
			this.lbTrayType.AutoSize = true;
			this.lbTrayType.Location = new System.Drawing.Point( 538, 34 );
			this.lbTrayType.Name = "lbTrayType";
			this.lbTrayType.Size = new System.Drawing.Size( 53, 12 );
			this.lbTrayType.TabIndex = 16;
			this.lbTrayType.Text = "TrayType";
			// 
			// lbISS
			// 
			this.lbISS.AutoSize = true;
			this.lbISS.Location = new System.Drawing.Point( 538, 137 );
			this.lbISS.Name = "lbISS";
			this.lbISS.Size = new System.Drawing.Size( 23, 12 );
			this.lbISS.TabIndex = 21;
			this.lbISS.Text = "ISS";
			// 
			// lbSSV
			// 
			this.lbSSV.AutoSize = true;
			this.lbSSV.Location = new System.Drawing.Point( 538, 109 );
			this.lbSSV.Name = "lbSSV";
			this.lbSSV.Size = new System.Drawing.Size( 23, 12 );
			this.lbSSV.TabIndex = 20;
			this.lbSSV.Text = "SSV";
			// 
			// lbTrayCooling
			// 
			this.lbTrayCooling.AutoSize = true;
			this.lbTrayCooling.Location = new System.Drawing.Point( 538, 81 );
			this.lbTrayCooling.Name = "lbTrayCooling";
			this.lbTrayCooling.Size = new System.Drawing.Size( 71, 12 );
			this.lbTrayCooling.TabIndex = 19;
			this.lbTrayCooling.Text = "TrayCooling";
			// 
			// lbPrepMode
			// 
			this.lbPrepMode.AutoSize = true;
			this.lbPrepMode.Location = new System.Drawing.Point( 538, 56 );
			this.lbPrepMode.Name = "lbPrepMode";
			this.lbPrepMode.Size = new System.Drawing.Size( 53, 12 );
			this.lbPrepMode.TabIndex = 14;
			this.lbPrepMode.Text = "PrepMode";
			// 
			// lbTrayTypeValue
			// 
			this.lbTrayTypeValue.AutoSize = true;
			this.lbTrayTypeValue.Location = new System.Drawing.Point( 662, 34 );
			this.lbTrayTypeValue.Name = "lbTrayTypeValue";
			this.lbTrayTypeValue.Size = new System.Drawing.Size( 35, 12 );
			this.lbTrayTypeValue.TabIndex = 9;
			this.lbTrayTypeValue.Text = "Value";
			// 
			// lbISSValue
			// 
			this.lbISSValue.AutoSize = true;
			this.lbISSValue.Location = new System.Drawing.Point( 662, 137 );
			this.lbISSValue.Name = "lbISSValue";
			this.lbISSValue.Size = new System.Drawing.Size( 35, 12 );
			this.lbISSValue.TabIndex = 12;
			this.lbISSValue.Text = "Value";
			// 
			// lbSSVValue
			// 
			this.lbSSVValue.AutoSize = true;
			this.lbSSVValue.Location = new System.Drawing.Point( 662, 109 );
			this.lbSSVValue.Name = "lbSSVValue";
			this.lbSSVValue.Size = new System.Drawing.Size( 35, 12 );
			this.lbSSVValue.TabIndex = 13;
			this.lbSSVValue.Text = "Value";
			// 
			// lbTrayCoolingValue
			// 
			this.lbTrayCoolingValue.AutoSize = true;
			this.lbTrayCoolingValue.Location = new System.Drawing.Point( 662, 81 );
			this.lbTrayCoolingValue.Name = "lbTrayCoolingValue";
			this.lbTrayCoolingValue.Size = new System.Drawing.Size( 35, 12 );
			this.lbTrayCoolingValue.TabIndex = 10;
			this.lbTrayCoolingValue.Text = "Value";
			// 
			// lbPrepModeValue
			// 
			this.lbPrepModeValue.AutoSize = true;
			this.lbPrepModeValue.Location = new System.Drawing.Point( 662, 56 );
			this.lbPrepModeValue.Name = "lbPrepModeValue";
			this.lbPrepModeValue.Size = new System.Drawing.Size( 35, 12 );
			this.lbPrepModeValue.TabIndex = 11;
			this.lbPrepModeValue.Text = "Value";
			// 
			// btnViewInfo
			// 
			this.btnViewInfo.Location = new System.Drawing.Point( 591, 306 );
			this.btnViewInfo.Name = "btnViewInfo";
			this.btnViewInfo.Size = new System.Drawing.Size( 75, 23 );
			this.btnViewInfo.TabIndex = 24;
			this.btnViewInfo.Text = "View";
			this.btnViewInfo.UseVisualStyleBackColor = true;
			this.btnViewInfo.Click += new System.EventHandler( this.btnViewInfo_Click );
			// 
			// ASmplUC_Spark
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.gbSysSet );
			this.Controls.Add( this.lbTrayType );
			this.Controls.Add( this.lbPrepModeValue );
			this.Controls.Add( this.lbTrayCoolingValue );
			this.Controls.Add( this.lbSSVValue );
			this.Controls.Add( this.btnViewInfo );
			this.Controls.Add( this.lbISSValue );
			this.Controls.Add( this.lbTrayTypeValue );
			this.Controls.Add( this.lbPrepMode );
			this.Controls.Add( this.lbTrayCooling );
			this.Controls.Add( this.lbSSV );
			this.Controls.Add( this.lbISS );
			this.Name = "ASmplUC_Spark";
			this.Size = new System.Drawing.Size( 833, 377 );
			this.gbSysSet.ResumeLayout( false );
			this.gbSysSet.PerformLayout( );
			this.gbInjectionMode.ResumeLayout( false );
			this.gbInjectionMode.PerformLayout( );
			( ( System.ComponentModel.ISupportInitialize )( this.nudSampleNeedleHeight ) ).EndInit( );
			( ( System.ComponentModel.ISupportInitialize )( this.nudLoopVolume ) ).EndInit( );
			this.ResumeLayout( false );
			this.PerformLayout( );
		}
	}
}
