/*
 * Shows a dialog where the user picks Direct3D device settings for the default adapter, offering
 * only choices the supplied DeviceInfo reports as supported. The adapter, format, resolution and
 * refresh-rate boxes each hold one disabled entry taken from the adapter's current display mode.
 * Selections cascade: choosing a render device refills the back-buffer, vertex-processing and
 * present-interval lists; choosing a back buffer refills the depth/stencil list; choosing a
 * depth/stencil format refills the multisample list. Every list stores enum names as strings, and
 * the public properties parse the current selection back into Direct3D enums once OK or Cancel
 * closes the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace AViD
{
	/// <summary>
	/// Summary description for DeviceSettings.
	/// </summary>
	public class DeviceSettings :System.Windows.Forms.Form
	{
	    /// <summary>
	    /// Source of the supported-format queries; it must be assigned before the render device
	    /// list gets a selection, because that selection runs the handler that reads it.
	    /// </summary>
	    private DeviceInfo m_deviceInfo;
		private System.Windows.Forms.ComboBox resolutionList;
		private System.Windows.Forms.Button okBttn;
		private System.Windows.Forms.ComboBox refreshRateList;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ComboBox adapterFormatList;
		private System.Windows.Forms.ComboBox sampleTypeList;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox renderDeviceList;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox vertexProcessingList;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox adapterList;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox adapterGroupBox;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox presentIntervalList;
		private System.Windows.Forms.Button cancelBttn;
		private System.Windows.Forms.ComboBox depthStencilList;
		private System.Windows.Forms.ComboBox backBufferList;
		private System.Windows.Forms.GroupBox renderGroupBox;
		private System.ComponentModel.IContainer components;
		public DeviceSettings(DeviceInfo deviceInfo)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_deviceInfo = deviceInfo;

			//Setup Display Device Combo Box
			adapterList.Items.Add( Manager.Adapters.Default.Information.Description );
			adapterList.SelectedIndex=0;

			//Setup Render Device Box
			foreach( DeviceType t in m_deviceInfo.GetDeviceTypes() )
			{
				renderDeviceList.Items.Add(t.ToString());
			}
			// Setting index 0 raises SelectedIndexChanged, which fills the back-buffer list and,
			// through its own selection, the depth/stencil and multisample lists, so the whole
			// dialog is populated here; it throws if GetDeviceTypes returned nothing.
			renderDeviceList.SelectedIndex=0;
			//Setup Adapter Format Box
			adapterFormatList.Items.Add(Manager.Adapters.Default.CurrentDisplayMode.Format.ToString());
			adapterFormatList.SelectedIndex=0;
			//Setup Resolution Box
			resolutionList.Items.Add( String.Format("{0} by {1}", Manager.Adapters.Default.CurrentDisplayMode.Width, Manager.Adapters.Default.CurrentDisplayMode.Height));
			// Produces text such as "1024 by 768" from the current display mode.
			resolutionList.SelectedIndex=0;
			//Setup Refresh Rate Box
			refreshRateList.Items.Add( Manager.Adapters.Default.CurrentDisplayMode.RefreshRate.ToString() + " Hz" );
			refreshRateList.SelectedIndex=0;
		}

		/// <summary>
		/// Display/Render Device
		/// </summary>
		public DeviceType DeviceType
		{
			get 
			{
				// Converts the stored enum name back with Enum.Parse; this needs a selection,
				// since a null SelectedItem has no name to parse, and the other properties follow
				// the same pattern.
				return (DeviceType)Enum.Parse( typeof(DeviceType), renderDeviceList.SelectedItem.ToString() );
			}
			set
			{
				// The item is looked up by the value's name string, matching how the lists were
				// filled.
				renderDeviceList.SelectedItem = value.ToString();
			}
			
		}

		/// <summary>
		/// Back Buffer Format
		/// </summary>
		public Format BackBufferFormat
		{
			get
			{
				return (Format)Enum.Parse( typeof(Format), backBufferList.SelectedItem.ToString() );
			}
			set
			{
				backBufferList.SelectedItem = value.ToString();
			}
		}

		/// <summary>
		/// Depth Stencil Format
		/// </summary>
		public DepthFormat DepthStencilFormat
		{
			get
			{
				return (DepthFormat)Enum.Parse( typeof(DepthFormat), depthStencilList.SelectedItem.ToString() );
			}
			set
			{
				depthStencilList.SelectedItem = value.ToString();
			}
		}

		/// <summary>
		/// Vertex Processing
		/// </summary>
		public CreateFlags VertexProcessingFlag
		{
			get
			{
				return (CreateFlags)Enum.Parse( typeof(CreateFlags), vertexProcessingList.SelectedItem.ToString() );
			}
			set
			{
				vertexProcessingList.SelectedItem = value.ToString();
			}
		}

		/// <summary>
		/// Multi Sample
		/// </summary>
		public MultiSampleType MultiSample
		{
			get
			{
				return (MultiSampleType)Enum.Parse( typeof(MultiSampleType), sampleTypeList.SelectedItem.ToString() );
			}
			set
			{
				sampleTypeList.SelectedItem = value.ToString();
			}
		}

		/// <summary>
		/// Present Interval
		/// </summary>
		public PresentInterval PresentInterval
		{
			get
			{
				return (PresentInterval)Enum.Parse( typeof(PresentInterval), presentIntervalList.SelectedItem.ToString() );
			}
			set
			{
				presentIntervalList.SelectedItem = value.ToString();
			}
		}
		private void renderDeviceList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Clearing first drops the previous device's formats; setting index 0 afterwards
			// retriggers the back-buffer handler so the dependent lists follow.
			backBufferList.Items.Clear();
			//Back Buffer
			foreach( Format f in m_deviceInfo.GetBackBufferFormats( DeviceType,true ) )
			{
				backBufferList.Items.Add(f.ToString());
			}
			backBufferList.SelectedIndex=0;
			//Vertex Processing
			vertexProcessingList.Items.Clear();
			CreateFlags vertProcFlags = DeviceInfo.GetVertexProcessingFlags(DeviceType);
			// Each flag is tested separately and added in a fixed order; for example, flags
			// Hardware|Software give two entries, and Hardware, being first, is preselected.
			if( (vertProcFlags & CreateFlags.HardwareVertexProcessing) == CreateFlags.HardwareVertexProcessing )
			{
				vertexProcessingList.Items.Add(CreateFlags.HardwareVertexProcessing.ToString());
			}
			if( (vertProcFlags & CreateFlags.MixedVertexProcessing) == CreateFlags.MixedVertexProcessing )
			{
				vertexProcessingList.Items.Add(CreateFlags.MixedVertexProcessing.ToString());
			}
			if( (vertProcFlags & CreateFlags.SoftwareVertexProcessing) == CreateFlags.SoftwareVertexProcessing )
			{
				vertexProcessingList.Items.Add(CreateFlags.SoftwareVertexProcessing.ToString());
			}
			// Requires at least one of the three flags to be set, since index 0 does not exist in
			// an empty list.
			vertexProcessingList.SelectedIndex=0;


			//Present Interval Array
			PresentInterval presentIntervals = DeviceInfo.GetPresentIntervals(DeviceType);
			//Present Intervals
			presentIntervalList.Items.Clear();
			// Keeps each enum member whose bits all lie inside the supported mask, so any member
			// with value zero always passes; the designer's preset items were removed by Clear
			// above.
			foreach( PresentInterval p in System.Enum.GetValues( typeof( PresentInterval ) ) )
			{
				if( (p & presentIntervals ) == p )
				{
					presentIntervalList.Items.Add(p.ToString());
				}
			}
			// The list is Sorted, so index 0 is the alphabetically first name, not the first
			// enumerated value.
			presentIntervalList.SelectedIndex=0;
		}

		private void backBufferList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//Depth/Stencil
			depthStencilList.Items.Clear();
			// Depth/stencil support depends on both the device type and the chosen back-buffer
			// format, so this list is rebuilt whenever the back buffer changes.
			foreach( DepthFormat d in DeviceInfo.GetDepthStencilFormats( DeviceType, BackBufferFormat ) )
			{
				depthStencilList.Items.Add( d.ToString() );
			}
			// An empty result is possible, and then no entry is selected, so DepthStencilFormat
			// cannot be read in that state.
			if( depthStencilList.Items.Count>0 )
			depthStencilList.SelectedIndex=0;	
		}

		private void depthStencilList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//Multi Sample Type
			sampleTypeList.Items.Clear();
			// Multisample support is queried with the current device, back-buffer and
			// depth/stencil selections together.
			foreach( MultiSampleType m in DeviceInfo.GetMultiSampleTypes( DeviceType, BackBufferFormat, DepthStencilFormat, true ) )
			{
				sampleTypeList.Items.Add(m.ToString());
			}
			if( sampleTypeList.Items.Count >0 )
			sampleTypeList.SelectedIndex=0;
		}
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on explicit disposal, not on the finalizer
			// path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			resolutionList = new System.Windows.Forms.ComboBox();
			okBttn = new System.Windows.Forms.Button();
			refreshRateList = new System.Windows.Forms.ComboBox();
			label10 = new System.Windows.Forms.Label();
			label11 = new System.Windows.Forms.Label();
			adapterFormatList = new System.Windows.Forms.ComboBox();
			sampleTypeList = new System.Windows.Forms.ComboBox();
			label8 = new System.Windows.Forms.Label();
			renderDeviceList = new System.Windows.Forms.ComboBox();
			label7 = new System.Windows.Forms.Label();
			label6 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			vertexProcessingList = new System.Windows.Forms.ComboBox();
			label2 = new System.Windows.Forms.Label();
			adapterList = new System.Windows.Forms.ComboBox();
			label1 = new System.Windows.Forms.Label();
			adapterGroupBox = new System.Windows.Forms.GroupBox();
			label9 = new System.Windows.Forms.Label();
			label12 = new System.Windows.Forms.Label();
			presentIntervalList = new System.Windows.Forms.ComboBox();
			cancelBttn = new System.Windows.Forms.Button();
			depthStencilList = new System.Windows.Forms.ComboBox();
			backBufferList = new System.Windows.Forms.ComboBox();
			renderGroupBox = new System.Windows.Forms.GroupBox();
			adapterGroupBox.SuspendLayout();
			renderGroupBox.SuspendLayout();
			SuspendLayout();
			// 
			// resolutionList
			// 
			resolutionList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resolutionList.Enabled = false;
			resolutionList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			resolutionList.Location = new System.Drawing.Point(152, 118);
			resolutionList.Name = "resolutionList";
			resolutionList.Size = new System.Drawing.Size(264, 21);
			resolutionList.TabIndex = 7;
			// 
			// okBttn
			// 
			okBttn.DialogResult = System.Windows.Forms.DialogResult.OK;
			okBttn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			okBttn.Location = new System.Drawing.Point(268, 404);
			okBttn.Name = "okBttn";
			okBttn.Size = new System.Drawing.Size(75, 23);
			okBttn.TabIndex = 2;
			okBttn.Text = "OK";
			// 
			// refreshRateList
			// 
			refreshRateList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			refreshRateList.Enabled = false;
			refreshRateList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			refreshRateList.Location = new System.Drawing.Point(152, 151);
			refreshRateList.Name = "refreshRateList";
			refreshRateList.Size = new System.Drawing.Size(264, 21);
			refreshRateList.TabIndex = 9;
			// 
			// label10
			// 
			label10.AutoSize = true;
			label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
			label10.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			label10.Location = new System.Drawing.Point(16, 121);
			label10.Name = "label10";
			label10.Size = new System.Drawing.Size(115, 13);
			label10.TabIndex = 6;
			label10.Text = "Vertex Processing:";
			// 
			// label11
			// 
			label11.AutoSize = true;
			label11.FlatStyle = System.Windows.Forms.FlatStyle.System;
			label11.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			label11.Location = new System.Drawing.Point(16, 154);
			label11.Name = "label11";
			label11.Size = new System.Drawing.Size(104, 13);
			label11.TabIndex = 8;
			label11.Text = "Present Interval:";
			// 
			// adapterFormatList
			// 
			adapterFormatList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			adapterFormatList.Enabled = false;
			adapterFormatList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			adapterFormatList.Location = new System.Drawing.Point(152, 85);
			adapterFormatList.Name = "adapterFormatList";
			adapterFormatList.Size = new System.Drawing.Size(264, 21);
			adapterFormatList.TabIndex = 5;
			// 
			// sampleTypeList
			// 
			sampleTypeList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			sampleTypeList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			sampleTypeList.Location = new System.Drawing.Point(152, 85);
			sampleTypeList.Name = "sampleTypeList";
			sampleTypeList.Size = new System.Drawing.Size(264, 21);
			sampleTypeList.TabIndex = 5;
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
			label8.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			label8.Location = new System.Drawing.Point(16, 88);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(111, 13);
			label8.TabIndex = 4;
			label8.Text = "Multisample Type:";
			// 
			// renderDeviceList
			// 
			renderDeviceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			renderDeviceList.Enabled = false;
			renderDeviceList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			renderDeviceList.Location = new System.Drawing.Point(152, 19);
			renderDeviceList.Name = "renderDeviceList";
			renderDeviceList.Size = new System.Drawing.Size(264, 21);
			renderDeviceList.TabIndex = 1;
			renderDeviceList.SelectedIndexChanged += new System.EventHandler(renderDeviceList_SelectedIndexChanged);
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			label7.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			label7.Location = new System.Drawing.Point(16, 55);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(133, 13);
			label7.TabIndex = 2;
			label7.Text = "Depth/Stencil Format:";
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			label6.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			label6.Location = new System.Drawing.Point(16, 22);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(123, 13);
			label6.TabIndex = 0;
			label6.Text = "Back Buffer Format:";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			label3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			label3.Location = new System.Drawing.Point(16, 88);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(101, 13);
			label3.TabIndex = 4;
			label3.Text = "Adapter Format:";
			// 
			// vertexProcessingList
			// 
			vertexProcessingList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			vertexProcessingList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			vertexProcessingList.Location = new System.Drawing.Point(152, 118);
			vertexProcessingList.Name = "vertexProcessingList";
			vertexProcessingList.Size = new System.Drawing.Size(264, 21);
			vertexProcessingList.TabIndex = 7;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			label2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			label2.Location = new System.Drawing.Point(16, 22);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(96, 13);
			label2.TabIndex = 0;
			label2.Text = "Render Device:";
			// 
			// adapterList
			// 
			adapterList.BackColor = System.Drawing.SystemColors.Window;
			adapterList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			adapterList.Enabled = false;
			adapterList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			adapterList.Location = new System.Drawing.Point(152, 52);
			adapterList.Name = "adapterList";
			adapterList.Size = new System.Drawing.Size(264, 21);
			adapterList.TabIndex = 3;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			label1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			label1.Location = new System.Drawing.Point(16, 55);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(57, 13);
			label1.TabIndex = 2;
			label1.Text = "Adapter:";
			// 
			// adapterGroupBox
			// 
			adapterGroupBox.Controls.Add(refreshRateList);
			adapterGroupBox.Controls.Add(resolutionList);
			adapterGroupBox.Controls.Add(adapterFormatList);
			adapterGroupBox.Controls.Add(renderDeviceList);
			adapterGroupBox.Controls.Add(label3);
			adapterGroupBox.Controls.Add(label2);
			adapterGroupBox.Controls.Add(adapterList);
			adapterGroupBox.Controls.Add(label1);
			adapterGroupBox.Controls.Add(label9);
			adapterGroupBox.Controls.Add(label12);
			adapterGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			adapterGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			adapterGroupBox.Location = new System.Drawing.Point(12, 12);
			adapterGroupBox.Name = "adapterGroupBox";
			adapterGroupBox.Size = new System.Drawing.Size(424, 184);
			adapterGroupBox.TabIndex = 0;
			adapterGroupBox.TabStop = false;
			adapterGroupBox.Text = " Adapter Information";
			// 
			// label9
			// 
			label9.AutoSize = true;
			label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
			label9.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			label9.Location = new System.Drawing.Point(16, 154);
			label9.Name = "label9";
			label9.Size = new System.Drawing.Size(86, 13);
			label9.TabIndex = 8;
			label9.Text = "Refresh Rate:";
			// 
			// label12
			// 
			label12.AutoSize = true;
			label12.FlatStyle = System.Windows.Forms.FlatStyle.System;
			label12.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			label12.Location = new System.Drawing.Point(16, 121);
			label12.Name = "label12";
			label12.Size = new System.Drawing.Size(71, 13);
			label12.TabIndex = 6;
			label12.Text = "Resolution:";
			// 
			// presentIntervalList
			// 
			presentIntervalList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			presentIntervalList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			presentIntervalList.Items.AddRange(new object[] {
            "Immediate",
            "One"});
			presentIntervalList.Location = new System.Drawing.Point(152, 151);
			presentIntervalList.Name = "presentIntervalList";
			presentIntervalList.Size = new System.Drawing.Size(264, 21);
			presentIntervalList.Sorted = true;
			presentIntervalList.TabIndex = 9;
			// 
			// cancelBttn
			// 
			cancelBttn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			cancelBttn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			cancelBttn.Location = new System.Drawing.Point(356, 404);
			cancelBttn.Name = "cancelBttn";
			cancelBttn.Size = new System.Drawing.Size(75, 23);
			cancelBttn.TabIndex = 3;
			cancelBttn.Text = "Cancel";
			// 
			// depthStencilList
			// 
			depthStencilList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			depthStencilList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			depthStencilList.Location = new System.Drawing.Point(152, 52);
			depthStencilList.Name = "depthStencilList";
			depthStencilList.Size = new System.Drawing.Size(264, 21);
			depthStencilList.TabIndex = 3;
			depthStencilList.SelectedIndexChanged += new System.EventHandler(depthStencilList_SelectedIndexChanged);
			// 
			// backBufferList
			// 
			backBufferList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			backBufferList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			backBufferList.Location = new System.Drawing.Point(152, 19);
			backBufferList.Name = "backBufferList";
			backBufferList.Size = new System.Drawing.Size(264, 21);
			backBufferList.TabIndex = 1;
			backBufferList.SelectedIndexChanged += new System.EventHandler(backBufferList_SelectedIndexChanged);
			// 
			// renderGroupBox
			// 
			renderGroupBox.Controls.Add(depthStencilList);
			renderGroupBox.Controls.Add(presentIntervalList);
			renderGroupBox.Controls.Add(vertexProcessingList);
			renderGroupBox.Controls.Add(sampleTypeList);
			renderGroupBox.Controls.Add(label11);
			renderGroupBox.Controls.Add(label10);
			renderGroupBox.Controls.Add(label8);
			renderGroupBox.Controls.Add(label7);
			renderGroupBox.Controls.Add(label6);
			renderGroupBox.Controls.Add(backBufferList);
			renderGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			renderGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			renderGroupBox.Location = new System.Drawing.Point(12, 204);
			renderGroupBox.Name = "renderGroupBox";
			renderGroupBox.Size = new System.Drawing.Size(424, 184);
			renderGroupBox.TabIndex = 1;
			renderGroupBox.TabStop = false;
			renderGroupBox.Text = " Render Settings";
			// 
			// DeviceSettings
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(440, 430);
			ControlBox = false;
			Controls.Add(okBttn);
			Controls.Add(adapterGroupBox);
			Controls.Add(cancelBttn);
			Controls.Add(renderGroupBox);
			Name = "DeviceSettings";
			SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Device Settings";
			TopMost = true;
			adapterGroupBox.ResumeLayout(false);
			adapterGroupBox.PerformLayout();
			renderGroupBox.ResumeLayout(false);
			renderGroupBox.PerformLayout();
			ResumeLayout(false);

		}
		#endregion
	}
}
