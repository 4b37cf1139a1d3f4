using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EvbeLia
{
	partial class ForceRebootReqForm
	{
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button1;
		private System.ComponentModel.Container components;

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.DisposeComponents();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		private void DisposeComponents()
		{
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ForceRebootReqForm));
			this.button3 = new Button();
			this.label1 = new Label();
			this.button2 = new Button();
			this.button1 = new Button();
			base.SuspendLayout();
			this.button3.BackColor = Color.Transparent;
			componentResourceManager.ApplyResources(this.button3, "button3");
			this.button3.Cursor = Cursors.Hand;
			this.button3.FlatAppearance.BorderSize = 0;
			this.button3.Name = "button3";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new EventHandler(this.button3_Click);
			this.label1.BackColor = Color.Transparent;
			componentResourceManager.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = Color.White;
			this.label1.Name = "label1";
			this.label1.MouseDown += new MouseEventHandler(this.label1_MouseDown);
			this.label1.MouseMove += new MouseEventHandler(this.label1_MouseMove);
			this.label1.MouseUp += new MouseEventHandler(this.label1_MouseUp);
			this.button2.BackColor = Color.White;
			componentResourceManager.ApplyResources(this.button2, "button2");
			this.button2.Cursor = Cursors.Hand;
			this.button2.FlatAppearance.BorderSize = 0;
			this.button2.ForeColor = Color.White;
			this.button2.Name = "button2";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new EventHandler(this.button2_Click);
			this.button1.BackColor = Color.White;
			componentResourceManager.ApplyResources(this.button1, "button1");
			this.button1.Cursor = Cursors.Hand;
			this.button1.FlatAppearance.BorderSize = 0;
			this.button1.ForeColor = Color.White;
			this.button1.Name = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.button1_Click);
			base.AutoScaleMode = AutoScaleMode.None;
			componentResourceManager.ApplyResources(this, "$this");
			base.Controls.Add(this.button2);
			base.Controls.Add(this.button1);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.button3);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = "ForceRebootReqForm";
			base.TopMost = true;
			base.Load += new EventHandler(this.ForceRebootReqForm_Load);
			base.Shown += new EventHandler(this.ForceRebootReqForm_Shown);
			base.MouseDown += new MouseEventHandler(this.ForceRebootReqForm_MouseDown);
			base.MouseMove += new MouseEventHandler(this.ForceRebootReqForm_MouseMove);
			base.MouseUp += new MouseEventHandler(this.ForceRebootReqForm_MouseUp);
			base.ResumeLayout(false);
		}
	}
}
