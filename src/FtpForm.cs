/*
 * Runs a two-pane file manager: the left pane lists local drives, folders and files from the
 * process's current directory, and the right pane lists the FTP server's current directory through
 * the connection that Common.GetFtpConnection hands out. Both path combo boxes keep a history, and
 * _changing stops their SelectedIndexChanged handlers from navigating again while code changes
 * them. Before each server action, CheckConnection sends NOOP, and if that fails it reconnects and
 * returns to Common.LastFtpDir. Transfer events drive the bottom progress bar, and CheckButtons
 * recomputes which transfer buttons are enabled after every listing or selection change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ELVELIA {
	public partial class FtpForm : Form {
		/// <summary>
		/// Null until FtpConnect succeeds; each reconnect replaces it with a new connection and
		/// attaches the progress handlers to that one.
		/// </summary>
		FtpConnection _ftp=null;
		/// <summary>
		/// True while code itself edits a path combo or navigates, so the combo handlers return
		/// early instead of starting a second listing.
		/// </summary>
		bool _changing=false;
		bool _isLoaded=false;
		/// <summary>
		/// Localized label of the pseudo-root that lists drives; FillLocalDir and CheckButtons
		/// compare the local combo text with it to tell the drive list from a folder.
		/// </summary>
		string _workplace="";
		string _readyText="";
		string _transferText="";

		public FtpForm() {
			InitializeComponent();
			SetLanguage();
		}

		/// <summary>
		/// Each lookup falls back to the German default passed as the third argument; the menu
		/// items use their current designer text as the fallback.
		/// </summary>
		public void SetLanguage() {
			_workplace=Common.GetLanguageText("FtpForm","Computer","Arbeitsplatz");
			_readyText=Common.GetLanguageText("FtpForm","StatusReady","Bereit.");
			_transferText=Common.GetLanguageText("FtpForm","StatusTransfer","Übertrage ");
			lblFtpStatusText.Text=_readyText;

			colLocalFilename.Text=colFtpFilename.Text=Common.GetLanguageText("FtpForm","colName","Name");
			colLocalFilesize.Text=colFtpFilesize.Text=Common.GetLanguageText("FtpForm","colSize","Größe");
		    colLocalDate.Text=colFtpDate.Text=Common.GetLanguageText("FtpForm","colDate","Datum");
			colFtpRights.Text=Common.GetLanguageText("FtpForm","colRights","Rechte");

			mnuFtpExec.Text=Common.GetLanguageText("FtpForm","mnuFtpExec",mnuFtpExec.Text);
			mnuFtpReadWrite.Text=Common.GetLanguageText("FtpForm","mnuFtpReadWrite",mnuFtpReadWrite.Text);
			mnuFtpEditFile.Text=Common.GetLanguageText("FtpForm","mnuFtpEditFile",mnuFtpEditFile.Text);

			ttTip.SetToolTip(
				btnFtpNewFolder,
				Common.GetLanguageText("FtpForm","ButtonTipMakeDir","Neuen Ordner erstellen")
			);
			ttTip.SetToolTip(
				btnLocalNewFolder,
				Common.GetLanguageText("FtpForm","ButtonTipMakeDir","Neuen Ordner erstellen")
			);
			ttTip.SetToolTip(
				btnFtpRefresh,
				Common.GetLanguageText("FtpForm","ButtonTipRefresh","Aktualisieren")
			);
			ttTip.SetToolTip(
				btnLocalRefresh,
				Common.GetLanguageText("FtpForm","ButtonTipRefresh","Aktualisieren")
			);
			ttTip.SetToolTip(
				btnToFtp,
				Common.GetLanguageText("FtpForm","ButtonTipToFtp","Zum FTP Server übertragen")
			);
			ttTip.SetToolTip(
				btnFromFtp,
				Common.GetLanguageText("FtpForm","ButtonTipToPc","Zum lokalen PC übertragen")
			);
		}

		/// <summary>
		/// The workplace entry is selected before FillLocalDir so the first local listing shows
		/// drives; _isLoaded turns true only after the connection attempt has finished.
		/// </summary>
		private void FtpForm_Load(object sender,EventArgs e) {
			cboLocalPath.Items.Add(_workplace);
			cboLocalPath.SelectedIndex=0;
			FillLocalDir();

			DoConnect();

			_isLoaded=true;
		}

		public bool IsLoaded {
			get { return _isLoaded; }
		}

		/// <summary>
		/// A failed return to the last directory is ignored, so the listing shows whatever
		/// directory the server starts in; nothing is listed if connecting fails.
		/// </summary>
		public void DoConnect() {
			if (FtpConnect()) {
				try {
					_ftp.SetCurrentDirectory(Common.LastFtpDir);
				} catch {
				}
				FillFtpDir();
			}
		}

		/// <summary>
		/// DoEvents lets the wait cursor paint before the blocking connect; if Common returns null,
		/// _ftp becomes null and false is returned.
		/// </summary>
		private bool FtpConnect() {
			this.Cursor=Cursors.WaitCursor;
			Application.DoEvents();
			_ftp=Common.GetFtpConnection();
			if (_ftp!=null) {
				_ftp.Progress+=Ftp_Progress;
				_ftp.GotFileSize+=Ftp_GotFileSize;
			}
			this.Cursor=Cursors.Default;

			return (_ftp!=null);
		}

		/// <summary>
		/// Any exception from NOOP leads to a reconnect; a null _ftp also throws there and lands in
		/// the catch, so this call doubles as a first connect.
		/// </summary>
		private bool CheckConnection() {
			try {
				_ftp.SendCommand("NOOP");
			} catch {
				Logger.Log("FtpClient",LogLevel.Info,"Reconnect (Timeout?)");
				if (!FtpConnect()) {
				    return false;
                }
				try {
					_ftp.SetCurrentDirectory(Common.LastFtpDir);
				} catch {
				}
			}

            return true;
		}

		/// <summary>
		/// Starts a fresh bar for each transfer, with the announced size as Maximum so later
		/// Progress values are byte counts.
		/// </summary>
		private void Ftp_GotFileSize(int size) {
			pbFtpProgress.Value=0;
			pbFtpProgress.Maximum=size;
			pbFtpProgress.Visible=true;
		}

		/// <summary>
		/// Raises Maximum when more bytes arrive than announced, because ProgressBar rejects a
		/// Value above Maximum; for example, 1000 announced and 1200 reported gives a Maximum of
		/// 1200.
		/// </summary>
		private void Ftp_Progress(int countBytes) {
			if (countBytes>pbFtpProgress.Maximum) {
				pbFtpProgress.Maximum=countBytes;
			}
			pbFtpProgress.Value=countBytes;
			// Lets the bar repaint while the transfer blocks the UI thread.
			Application.DoEvents();
		}

		/// <summary>
		/// Errors on close are ignored, including a null _ftp when no connection was ever made.
		/// </summary>
		private void FtpForm_FormClosing(object sender,FormClosingEventArgs e) {
			try {
				_ftp.Close();
			} catch {
			}
		}

		private void ShowFtpError() {
			MessageBox.Show(
				_ftp.LastError,"FTP Error",
				MessageBoxButtons.OK,MessageBoxIcon.Warning
			);
		}

		private void FillFtpDir() {
			lvFtp.Items.Clear();

			this.Cursor=Cursors.WaitCursor;
			Application.DoEvents();

			if (!CheckConnection()) {
				this.Cursor=Cursors.Default;
				return;
			}

			string currDir=_ftp.GetCurrentDirectory();
			// Recorded so that CheckConnection can return here after a reconnect.
			Common.LastFtpDir=currDir;
			if (cboFtpPath.Items.Contains(currDir)) {
				cboFtpPath.Text=currDir;
			} else {
				// A new directory goes to the top of the history; _changing keeps the
				// SelectedIndex change from re-entering cboFtpPath_SelectedIndexChanged.
				_changing=true;
				cboFtpPath.Items.Insert(0,currDir);
				cboFtpPath.SelectedIndex=0;
				// Mono keeps index 0 selected through the insert, so the setter above leaves the old text.
				cboFtpPath.Text=currDir;
				_changing=false;
			}

			List<FtpDirEntry> entries=null;
			try {
				entries=_ftp.Dir();
			} catch {
				this.Cursor=Cursors.Default;
				ShowFtpError();
				return;
			}

			ListViewItem item;
			// Below the root, a ".." row is added whose tag is a synthetic directory entry named
			// "..", so activating it calls SetCurrentDirectory("..").
			if (cboFtpPath.Text!="/") {
				item=new ListViewItem(new string[]{"..","<DIR>","",""});
				item.ImageIndex=4;
				item.Tag=new FtpDirEntry(true,"d","",0,"","",0,"","..");
				lvFtp.Items.Add(item);
			}

			foreach (FtpDirEntry entry in entries) {
				item=new ListViewItem(new string[]{
					entry.Name,
					entry.IsDirectory ? "<DIR>" : entry.Length.ToString("N0"),
					entry.Date,
					entry.AccessRights
				});
				// Icon order matters: folder (0), then link type "l" (3), then any 'x' in the
				// rights string (1), otherwise text (2); "-rwxr-xr-x" gives 1. Indexes follow the
				// designer's image key order.
				if (entry.IsDirectory) {
					item.ImageIndex=0;
				} else if (entry.EntryType=="l") {
					item.ImageIndex=3;
				} else if (entry.AccessRights.IndexOf('x')>=0) {
					item.ImageIndex=1;
				} else {
					item.ImageIndex=2;
				}
				item.Tag=entry;
				lvFtp.Items.Add(item);
			}

			this.Cursor=Cursors.Default;

			CheckButtons();
		}

		private void FillLocalDir() {
			lvLocal.Items.Clear();

			this.Cursor=Cursors.WaitCursor;
			Application.DoEvents();

			string currDir=Directory.GetCurrentDirectory();

			// When the combo shows a folder, the process's current directory is listed; when it
			// shows the workplace label, the drives are listed instead.
			if (cboLocalPath.Text!=_workplace) {
				if (cboLocalPath.Items.Contains(currDir)) {
					cboLocalPath.Text=currDir;
				} else {
					_changing=true;
					cboLocalPath.Items.Insert(0,currDir);
					cboLocalPath.SelectedIndex=0;
					_changing=false;
				}

				DirectoryInfo dir=new DirectoryInfo(currDir);
				// The ".." row is tagged with the current directory itself; lvLocal_ItemActivate
				// goes up through its Parent and falls back to the drive list when Parent is null.
				// Folders are listed before files.
				ListViewItem item=new ListViewItem(new string[]{"..","",""});
				item.ImageIndex=4;
				item.Tag=dir;
				lvLocal.Items.Add(item);
				foreach (DirectoryInfo subDir in dir.GetDirectories()) {
					AddLocalEntry(subDir);
				}
				foreach (FileInfo file in dir.GetFiles()) {
					AddLocalEntry(file);
				}
			} else {
				foreach (DriveInfo drive in DriveInfo.GetDrives()) {
					AddLocalEntry(drive);
				}
			}

			this.Cursor=Cursors.Default;

			CheckButtons();
		}

		/// <summary>
		/// The tag is a DriveInfo, a DirectoryInfo, or else it is cast to FileInfo, which throws
		/// for any other type.
		/// </summary>
		private void AddLocalEntry(object tag) {
			string name="";
			string length="";
			string date="";
			int imageIndex=0;
			if (tag is DriveInfo) {
				DriveInfo drive=(DriveInfo)tag;
				// The volume label is read only for ready drives, because DriveInfo.VolumeLabel
				// throws on a drive that is not ready, such as an empty card reader.
				name=string.Format("{0} {1}",
					drive.Name,
					drive.IsReady?"("+drive.VolumeLabel+")":""
				);
				switch (drive.DriveType) {
					case DriveType.Removable:
						imageIndex=6;
						break;
					case DriveType.CDRom:
						imageIndex=7;
						break;
					default:
						imageIndex=5;
						break;
				}
			} else if (tag is DirectoryInfo) {
				DirectoryInfo dir=(DirectoryInfo)tag;
				name=dir.Name;
				imageIndex=0;
			} else {
				FileInfo file=(FileInfo)tag;
				name=file.Name;
				length=file.Length.ToString("N0");
				date=file.LastWriteTime.ToString();
				imageIndex=2;
			}

			ListViewItem item=new ListViewItem(new string[]{name,length,date});
			item.ImageIndex=imageIndex;
			item.Tag=tag;
			lvLocal.Items.Add(item);
		}

		/// <summary>
		/// Assumes a selected item; only directory entries, including the synthetic "..", navigate,
		/// and activating a file does nothing.
		/// </summary>
		private void lvFtp_ItemActivate(object sender,EventArgs e) {
			FtpDirEntry entry=lvFtp.SelectedItems[0].Tag as FtpDirEntry;
			if (entry==null) return;

            if (!CheckConnection()) return;
			_changing=true;
			if (entry.IsDirectory) {
				try {
					_ftp.SetCurrentDirectory(entry.Name);
					FillFtpDir();
				} catch {
					_changing=false;
					ShowFtpError();
					return;
				}
			}
			_changing=false;
		}

		private void lvFtp_SelectedIndexChanged(object sender,EventArgs e) {
			CheckButtons();
		}

		private void btnFtpRefresh_Click(object sender,EventArgs e) {
			FillFtpDir();
		}

		/// <summary>
		/// The connection is checked before the dialog opens; names that are empty or only
		/// whitespace are ignored, and the untrimmed text is sent.
		/// </summary>
		private void btnFtpNewFolder_Click(object sender,EventArgs e) {
			InputForm frm=new InputForm(
				Common.GetLanguageText("FtpForm","MsgNewFolderTitle","Neuen Ordner anlegen"),
				Common.GetLanguageText("FtpForm","MsgNewFolderText","Geben Sie den Namen des neuen Ordners ein."),
				""
			);
            if (!CheckConnection()) return;
			if (frm.ShowDialog()==DialogResult.OK) {
				if (frm.InputText.Trim().Length>0) {
					try {
						_ftp.MakeDir(frm.InputText);
						FillFtpDir();
					} catch {
						ShowFtpError();
						return;
					}
				}
			}
		}

		/// <summary>
		/// Handles the user picking a history entry; the target is stored as LastFtpDir before the
		/// change is tried.
		/// </summary>
		private void cboFtpPath_SelectedIndexChanged(object sender,EventArgs e) {
			if (_changing) return;
            if (!CheckConnection()) return;

			Common.LastFtpDir=cboFtpPath.Text;

			try {
				_ftp.SetCurrentDirectory(Common.LastFtpDir);
				FillFtpDir();
			} catch {
				ShowFtpError();
			}
		}

		/// <summary>
		/// Picking the workplace entry lists the drives without changing the process's current
		/// directory.
		/// </summary>
		private void cboLocalPath_SelectedIndexChanged(object sender,EventArgs e) {
			if (_changing) return;

			if (cboLocalPath.Text!=_workplace) {
				Directory.SetCurrentDirectory(cboLocalPath.Text);
			}
			FillLocalDir();
		}

		/// <summary>
		/// Navigation works by changing the process's current directory and setting the combo text
		/// under _changing; any exception, such as from an unreadable folder or a drive that is not
		/// ready, is shown as a message and leaves the listing unchanged.
		/// </summary>
		private void lvLocal_ItemActivate(object sender,EventArgs e) {
			ListViewItem item=lvLocal.SelectedItems[0];
			_changing=true;
			try {
				if (item.Text=="..") {
					DirectoryInfo dir=(DirectoryInfo)item.Tag;
					if (dir.Parent==null) {
						cboLocalPath.Text=_workplace;
						FillLocalDir();
					} else {
						Directory.SetCurrentDirectory(dir.Parent.FullName);
						cboLocalPath.Text=dir.Parent.FullName;
						FillLocalDir();
					}
				} else if (item.Tag is DriveInfo) {
					DriveInfo drive=(DriveInfo)item.Tag;
					Directory.SetCurrentDirectory(drive.RootDirectory.Name);
					cboLocalPath.Text=drive.RootDirectory.Name;
					FillLocalDir();
				} else if (item.Tag is DirectoryInfo) {
					DirectoryInfo dir=(DirectoryInfo)item.Tag;
					Directory.SetCurrentDirectory(dir.FullName);
					cboLocalPath.Text=dir.FullName;
					FillLocalDir();
				}
			} catch (Exception ex) {
				this.Cursor=Cursors.Default;
				MessageBox.Show(ex.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
			_changing=false;
		}

		private void btnLocalRefresh_Click(object sender,EventArgs e) {
			FillLocalDir();
		}

		/// <summary>
		/// A relative name resolves against the process's current directory, that is, the listed
		/// folder; CheckButtons disables this button on the drive list.
		/// </summary>
		private void btnLocalNewFolder_Click(object sender,EventArgs e) {
			InputForm frm=new InputForm(
				Common.GetLanguageText("FtpForm","MsgNewFolderTitle","Neuen Ordner anlegen"),
				Common.GetLanguageText("FtpForm","MsgNewFolderText","Geben Sie den Namen des neuen Ordners ein."),
				""
			);
			if (frm.ShowDialog()==DialogResult.OK) {
				if (frm.InputText.Trim().Length>0) {
					try {
						Directory.CreateDirectory(frm.InputText);
					} catch (Exception ex) {
						MessageBox.Show(ex.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;
					}
					FillLocalDir();
				}
			}
		}

		/// <summary>
		/// Upload needs at least one local item, all of them files; download needs plain server
		/// files (no folders or links) and a local folder view.
		/// </summary>
		private void CheckButtons() {
			btnLocalNewFolder.Enabled=cboLocalPath.Text!=_workplace;

			bool okToFtp=true;
			bool okFromFtp=true;

			if (lvLocal.SelectedItems.Count>0) {
				foreach (ListViewItem item in lvLocal.SelectedItems) {
					if (item.Tag is DirectoryInfo || item.Tag is DriveInfo) {
						okToFtp=false;
						break;
					}
				}
			} else {
				okToFtp=false;
			}

			// Reuses btnLocalNewFolder.Enabled, set just above, as the test that the local pane
			// shows a folder rather than the drive list.
			if (lvFtp.SelectedItems.Count>0 && btnLocalNewFolder.Enabled) {
				foreach (ListViewItem item in lvFtp.SelectedItems) {
					if (((FtpDirEntry)item.Tag).IsDirectory ||
						((FtpDirEntry)item.Tag).EntryType=="l") {
						okFromFtp=false;
						break;
					}
				}
			} else {
				okFromFtp=false;
			}

			btnToFtp.Enabled=okToFtp;
			btnFromFtp.Enabled=okFromFtp;
		}

		private void lvLocal_SelectedIndexChanged(object sender,EventArgs e) {
			CheckButtons();
		}

		/// <summary>
		/// Items are cast to FileInfo and only fi.Name is passed; the first failure ends the loop,
		/// so later files are not sent, yet the bar is hidden and the server list is refreshed
		/// either way.
		/// </summary>
		private void btnToFtp_Click(object sender,EventArgs e) {
            if (!CheckConnection()) return;

			try {
				foreach (ListViewItem item in lvLocal.SelectedItems) {
					FileInfo fi=(FileInfo)item.Tag;
					lblFtpStatusText.Text=_transferText+fi.Name;
					_ftp.SendFile(fi.Name,FtpConnection.FtpFileTransferType.Binary);
				}
			} catch {
				ShowFtpError();
			}

			lblFtpStatusText.Text=_readyText;
			pbFtpProgress.Visible=false;
			FillFtpDir();
		}

		/// <summary>
		/// The first failed download stops the remaining ones; the local pane is refreshed
		/// afterwards so new files show up.
		/// </summary>
		private void btnFromFtp_Click(object sender, EventArgs e) {
            if (!CheckConnection()) return;

			try {
				FtpDirEntry entry;
				foreach (ListViewItem item in lvFtp.SelectedItems) {
					entry=(FtpDirEntry)item.Tag;
					lblFtpStatusText.Text=_transferText+entry.Name;
					_ftp.GetFile(entry.Name,FtpConnection.FtpFileTransferType.Binary);
				}
			} catch {
				ShowFtpError();
			}

			lblFtpStatusText.Text=_readyText;
			pbFtpProgress.Visible=false;
			FillLocalDir();
		}

		private void lvFtp_KeyDown(object sender,KeyEventArgs e) {
			if (lvFtp.SelectedItems.Count==0) return;

			if (e.KeyCode==Keys.Delete) {
				// Shift+Delete alone skips the confirmation; any other modifier combination still
				// asks.
				if (e.Modifiers != Keys.Shift &&
					MessageBox.Show(
						Common.GetLanguageText("FtpForm","MsgDeleteFileText","Datei löschen?"),
						Common.GetLanguageText("FtpForm","MsgDeleteFileTitle","Löschen"),
						MessageBoxButtons.YesNo,MessageBoxIcon.Question
					) == DialogResult.No) {
					return;
				}

                if (!CheckConnection()) return;

				// Directories, including "..", are skipped; each failed delete is reported and the
				// loop goes on with the next entry.
				FtpDirEntry entry;
				foreach (ListViewItem item in lvFtp.SelectedItems) {
					entry=(FtpDirEntry)item.Tag;
					if (entry.IsDirectory) continue;
					try {
						_ftp.DeleteFile(entry.Name);
					} catch {
						ShowFtpError();
					}
				}

				FillFtpDir();
			}
		}

		/// <summary>
		/// Cancels the menu when nothing is selected; Edit is enabled only for a single regular
		/// file, while the chmod items stay enabled.
		/// </summary>
		private void ctxFtp_Opening(object sender,CancelEventArgs e) {
			if (lvFtp.SelectedItems.Count==0) {
				e.Cancel=true;
				return;
			}

			FtpDirEntry entry=(FtpDirEntry)lvFtp.SelectedItems[0].Tag;
			mnuFtpEditFile.Enabled=
				lvFtp.SelectedItems.Count==1 &&
				!entry.IsDirectory &&
				entry.EntryType!="l";
		}

		/// <summary>
		/// Skips ".." and any name containing CR or LF, since FTP control commands end at a line
		/// break and such a name would start a second command; a failure on one file doesn't stop
		/// the others.
		/// </summary>
		private void mnuFtpExec_Click(object sender,EventArgs e) {
            if (!CheckConnection()) return;

			string name;
			foreach (ListViewItem item in lvFtp.SelectedItems) {
				name=item.Text;
				if (item.Text!=".." && name.IndexOfAny(new char[]{'\r','\n'})<0) {
					try {
						_ftp.SendCommand("SITE chmod 755 "+name);
					} catch {
						ShowFtpError();
					}
				}
			}
			FillFtpDir();
		}

		private void mnuFtpReadWrite_Click(object sender,EventArgs e) {
			if (!CheckConnection()) return;

			string name;
			foreach (ListViewItem item in lvFtp.SelectedItems) {
				name=item.Text;
				if (item.Text!=".." && name.IndexOfAny(new char[]{'\r','\n'})<0) {
					try {
						_ftp.SendCommand("SITE chmod 644 "+name);
					} catch {
						ShowFtpError();
					}
				}
			}
			FillFtpDir();
		}

		/// <summary>
		/// Downloads the file to edit.tmp next to the executable, edits it in a modal dialog, and
		/// uploads it under the same name only if the editor reports changes.
		/// </summary>
		private void mnuFtpEditFile_Click(object sender,EventArgs e) {
			string name=lvFtp.SelectedItems[0].Text;
			if (!CheckConnection()) return;

			string file=Application.StartupPath+Common.DirSep+"edit.tmp";
			try {
				_ftp.GetFile(name,file,FtpConnection.FtpFileTransferType.Binary);
			} catch {
				ShowFtpError();
				return;
			}
			pbFtpProgress.Visible=false;
			string[] lines=File.ReadAllLines(file);
			TextEditForm editor=new TextEditForm(lines);
			editor.ShowDialog();
			if (editor.NeedsSave) {
				bool ok=true;
				// The edited text is written back in UTF-8 without a byte order mark, as
				// File.ReadAllLines read it, then re-uploaded under the original name.
				File.WriteAllText(file,editor.EditorTextLF,new UTF8Encoding(false));
				try {
					if (CheckConnection()) {
						_ftp.SendFile(file,name,FtpConnection.FtpFileTransferType.Binary);
					}
					else {
						ok = false;
                    }
                } catch {
					ok=false;
				}
				pbFtpProgress.Visible=false;
				if (!ok) {
					// _ftp may be null here when the reconnect inside CheckConnection failed, so
					// its error text is read only when a connection exists.
					MessageBox.Show(
						"Error in saving file!\n\n"+(_ftp!=null ? _ftp.LastError : ""),this.Text,
						MessageBoxButtons.OK,MessageBoxIcon.Warning
					);
				}
			}
		}

	}
}
