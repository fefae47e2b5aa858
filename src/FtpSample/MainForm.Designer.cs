namespace FtpSample
{
	public partial class MainForm
	{
		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.localPath = new System.Windows.Forms.TextBox();
			this.localChangeDirUp = new System.Windows.Forms.Button();
			this.localMakeDir = new System.Windows.Forms.Button();
			this.localView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.connect = new System.Windows.Forms.Button();
			this.sendFiles = new System.Windows.Forms.Button();
			this.getFiles = new System.Windows.Forms.Button();
			this.abort = new System.Windows.Forms.Button();
			this.connectionClose = new System.Windows.Forms.Button();
			this.remotePath = new System.Windows.Forms.TextBox();
			this.remoteChangeDirUp = new System.Windows.Forms.Button();
			this.remoteMakeDir = new System.Windows.Forms.Button();
			this.remoteView = new System.Windows.Forms.ListView();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.status = new System.Windows.Forms.StatusBarPanel();
			this.statusConnect = new System.Windows.Forms.StatusBarPanel();
			this.statusBusy = new System.Windows.Forms.StatusBarPanel();
			this.statusFileType = new System.Windows.Forms.StatusBarPanel();
			this.SuspendLayout();
			// 
			// localPath
			// 
			this.localPath.Location = new System.Drawing.Point(8, 8);
			this.localPath.Name = "localPath";
			this.localPath.Size = new System.Drawing.Size(240, 19);
			this.localPath.TabIndex = 0;
			this.localPath.Text = "";
			// 
			// localChangeDirUp
			// 
			this.localChangeDirUp.Location = new System.Drawing.Point(256, 6);
			this.localChangeDirUp.Name = "localChangeDirUp";
			this.localChangeDirUp.Size = new System.Drawing.Size(48, 23);
			this.localChangeDirUp.TabIndex = 1;
			this.localChangeDirUp.Text = "上へ";
			this.localChangeDirUp.Click += new System.EventHandler(this.localChangeDirUp_Click);
			// 
			// localMakeDir
			// 
			this.localMakeDir.Location = new System.Drawing.Point(312, 6);
			this.localMakeDir.Name = "localMakeDir";
			this.localMakeDir.Size = new System.Drawing.Size(56, 23);
			this.localMakeDir.TabIndex = 2;
			this.localMakeDir.Text = "新規";
			this.localMakeDir.Click += new System.EventHandler(this.localMakeDir_Click);
			// 
			// localView
			// 
			this.localView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1,
																						this.columnHeader2,
																						this.columnHeader3});
			this.localView.Location = new System.Drawing.Point(8, 36);
			this.localView.Name = "localView";
			this.localView.Size = new System.Drawing.Size(360, 360);
			this.localView.SmallImageList = this.imageList1;
			this.localView.TabIndex = 3;
			this.localView.View = System.Windows.Forms.View.Details;
			this.localView.DoubleClick += new System.EventHandler(this.localView_DoubleClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "名前";
			this.columnHeader1.Width = 160;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "サイズ";
			this.columnHeader2.Width = 70;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "更新日時";
			this.columnHeader3.Width = 120;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
			this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
			// 
			// connect
			// 
			this.connect.Location = new System.Drawing.Point(376, 36);
			this.connect.Name = "connect";
			this.connect.Size = new System.Drawing.Size(80, 23);
			this.connect.TabIndex = 4;
			this.connect.Text = "接続";
			this.connect.Click += new System.EventHandler(this.connect_Click);
			// 
			// sendFiles
			// 
			this.sendFiles.Location = new System.Drawing.Point(376, 76);
			this.sendFiles.Name = "sendFiles";
			this.sendFiles.Size = new System.Drawing.Size(80, 23);
			this.sendFiles.TabIndex = 5;
			this.sendFiles.Text = "送信 >>";
			this.sendFiles.Click += new System.EventHandler(this.sendFiles_Click);
			// 
			// getFiles
			// 
			this.getFiles.Location = new System.Drawing.Point(376, 116);
			this.getFiles.Name = "getFiles";
			this.getFiles.Size = new System.Drawing.Size(80, 23);
			this.getFiles.TabIndex = 6;
			this.getFiles.Text = "<< 受信";
			this.getFiles.Click += new System.EventHandler(this.getFiles_Click);
			// 
			// abort
			// 
			this.abort.Location = new System.Drawing.Point(376, 156);
			this.abort.Name = "abort";
			this.abort.Size = new System.Drawing.Size(80, 23);
			this.abort.TabIndex = 7;
			this.abort.Text = "中止";
			this.abort.Click += new System.EventHandler(this.abort_Click);
			// 
			// connectionClose
			// 
			this.connectionClose.Location = new System.Drawing.Point(376, 196);
			this.connectionClose.Name = "connectionClose";
			this.connectionClose.Size = new System.Drawing.Size(80, 23);
			this.connectionClose.TabIndex = 8;
			this.connectionClose.Text = "切断";
			this.connectionClose.Click += new System.EventHandler(this.connectionClose_Click);
			// 
			// remotePath
			// 
			this.remotePath.Location = new System.Drawing.Point(464, 8);
			this.remotePath.Name = "remotePath";
			this.remotePath.Size = new System.Drawing.Size(240, 19);
			this.remotePath.TabIndex = 9;
			this.remotePath.Text = "";
			// 
			// remoteChangeDirUp
			// 
			this.remoteChangeDirUp.Location = new System.Drawing.Point(712, 6);
			this.remoteChangeDirUp.Name = "remoteChangeDirUp";
			this.remoteChangeDirUp.Size = new System.Drawing.Size(48, 23);
			this.remoteChangeDirUp.TabIndex = 10;
			this.remoteChangeDirUp.Text = "上へ";
			this.remoteChangeDirUp.Click += new System.EventHandler(this.changeDirUp_Click);
			// 
			// remoteMakeDir
			// 
			this.remoteMakeDir.Location = new System.Drawing.Point(768, 6);
			this.remoteMakeDir.Name = "remoteMakeDir";
			this.remoteMakeDir.Size = new System.Drawing.Size(56, 23);
			this.remoteMakeDir.TabIndex = 11;
			this.remoteMakeDir.Text = "新規";
			this.remoteMakeDir.Click += new System.EventHandler(this.makeDir_Click);
			// 
			// remoteView
			// 
			this.remoteView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.columnHeader4,
																						 this.columnHeader5,
																						 this.columnHeader6,
																						 this.columnHeader7});
			this.remoteView.Location = new System.Drawing.Point(464, 36);
			this.remoteView.Name = "remoteView";
			this.remoteView.Size = new System.Drawing.Size(360, 360);
			this.remoteView.SmallImageList = this.imageList1;
			this.remoteView.TabIndex = 12;
			this.remoteView.View = System.Windows.Forms.View.Details;
			this.remoteView.DoubleClick += new System.EventHandler(this.remoteView_DoubleClick);
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "名前";
			this.columnHeader4.Width = 120;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "サイズ";
			this.columnHeader5.Width = 60;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "属性";
			this.columnHeader6.Width = 80;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "更新日時";
			this.columnHeader7.Width = 100;
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 404);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						  this.status,
																						  this.statusConnect,
																						  this.statusBusy,
																						  this.statusFileType});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(832, 22);
			this.statusBar1.TabIndex = 13;
			// 
			// status
			// 
			this.status.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(832, 426);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.statusBar1,
																		  this.remoteView,
																		  this.remoteMakeDir,
																		  this.remoteChangeDirUp,
																		  this.remotePath,
																		  this.connectionClose,
																		  this.abort,
																		  this.getFiles,
																		  this.sendFiles,
																		  this.connect,
																		  this.localView,
																		  this.localMakeDir,
																		  this.localChangeDirUp,
																		  this.localPath});
			this.Name = "MainForm";
			this.Text = "FtpSample";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
