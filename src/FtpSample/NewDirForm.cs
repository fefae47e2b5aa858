/*
 * Modal dialog that asks for a new directory name. Its OK and Cancel buttons set DialogResult, so
 * ShowDialog returns the chosen button. The caller reads DirectoryName after the dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FtpSample
{
	public class NewDirForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox directoryName;
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public NewDirForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null ) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.directoryName = new System.Windows.Forms.TextBox();
			this.OK = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// directoryName
			// 
			this.directoryName.Location = new System.Drawing.Point(16, 40);
			this.directoryName.Name = "directoryName";
			this.directoryName.Size = new System.Drawing.Size(184, 19);
			this.directoryName.TabIndex = 0;
			this.directoryName.Text = "directoryName";
			this.directoryName.TextChanged += new System.EventHandler(this.directoryName_TextChanged);
			// 
			// OK
			// 
			this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OK.Location = new System.Drawing.Point(16, 72);
			this.OK.Name = "OK";
			this.OK.TabIndex = 1;
			this.OK.Text = "OK";
			this.OK.Click += new System.EventHandler(this.Button_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(120, 72);
			this.Cancel.Name = "Cancel";
			this.Cancel.TabIndex = 2;
			this.Cancel.Text = "キャンセル";
			this.Cancel.Click += new System.EventHandler(this.Button_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 23);
			this.label1.TabIndex = 3;
			this.label1.Text = "新規に作成するディレクトリ名を入力してください。";
			// 
			// NewDirForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(208, 109);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label1,
																		  this.Cancel,
																		  this.OK,
																		  this.directoryName});
			this.Name = "NewDirForm";
			this.Text = "新規ディレクトリの作成";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shared by both buttons. The button's DialogResult becomes the dialog's result.
		/// </summary>
		private void Button_Click( object sender, System.EventArgs e )
		{
			this.Close();
		}

		public string DirectoryName
		{
			get
			{
				return directoryName.Text;
			}
		}

		/// <summary>
		/// Blocks OK while the name is empty. The box starts with text, so OK stays enabled until
		/// the user clears it.
		/// </summary>
		private void directoryName_TextChanged( object sender, System.EventArgs e )
		{
			if( directoryName.Text.Length == 0 )
				OK.Enabled = false;
			else
				OK.Enabled = true;

		}

	}
}
