using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace StNotepad
{
	internal class StTextBox : RichTextBox
	{
		private const int EM_SETCHARFORMAT = 0x444;
		public StNotepadForm 	notepadForm;
		private bool 			plain_text;
		protected IRichEditOle IRichEditOleValue = null;
		protected IntPtr IRichEditOlePtr = IntPtr.Zero;
		public bool Initialiazing = true;
		private Color linkCol = Color.Aqua;
		private string sUrl = string.Empty;
		private ToolTip tip = new ToolTip (); 
		private int movepos = -1;
		private string 			movetext 		= "";
		private bool 			pressedHere 	= false;
		private const int 		ES_RIGHT      	= 1;
		private bool 			updating;
		private bool 			updatingLinks;
		private bool 			settingFont;
		private Color 			textColor 			= Color.WhiteSmoke;
		public bool 			detectUrls;
		List<string> 			urlsList;
		private bool 			cursorWasOnLink 	= false;
		public bool 			RestrictDraw;
		internal EventHandler 	EventSetZoom;
		private static ArrayList linkboxes 			= new ArrayList();
		private int 			tomSuspend 			= -9999995;
		private int 			tomResume 			= -9999994;

		public override string Text
		{
			get{ return base.Text; }
			set{
				base.Text = value;
				UpdateLinks ();
			}
		}
		
		public override Font Font
		{
			get{return base.Font;}
			set{
				settingFont = true;
				SetFont(value);
				UpdateLinks ();
				settingFont = false;
			}
		}
				
		public override Color ForeColor
		{
			get{return base.ForeColor;}
			set{
				settingFont = true;
				textColor = value;
				SetColor(value);
				UpdateLinks ();
				settingFont = false;
			}
		}

		// Mono's RichTextBox takes any zoom and keeps it without sending EM_SETZOOM: refuse one out of
		// RichEdit's range and send it here as RichEdit would
		public new float ZoomFactor
		{
			get{ return base.ZoomFactor; }
			set{
				if (value <= 0.015625f || value >= 64.0f)
					throw new ArgumentOutOfRangeException("ZoomFactor");
				base.ZoomFactor = value;
				Win32API.SendMessage(Handle, 0x04E1, IntPtr.Zero, IntPtr.Zero);
			}
		}

		public Color UrlColor
		{
			get{ return linkCol; }
			set{
				settingFont = true;
				linkCol = value;
				UpdateLinks ();
				settingFont = false;
			}
		}

		public StTextBox()
		{
			tip.InitialDelay = 1000;
			
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			
			this.AllowDrop = true;
			this.DragEnter += new DragEventHandler(StTextBox_DragEnter);
			
			this.EnableAutoDragDrop = true;
			
			linkboxes.Add(new WeakReference(this));

			DetectUrls = false;
			urlsList = new List<string>();
			urlsList.AddRange(new string[] { "http://", "file://", "mailto:", "ftp://", "https://", @"\\" });
			
			TextChanged += new EventHandler(TextBox_TextChanged);
			MouseMove += new MouseEventHandler(OnStTextBoxMouseMove);
		}
		
		#region TextBox

		// this is the code that handles the interaction with links and the clicking on link items in the text box


		private bool GetClickedLink(ref Point mousePos)
		{
			int i = GetCharIndexFromPosition(mousePos);
			Point p1 = GetPositionFromCharIndex(i);
			int lineheight = (int)Font.GetHeight();
			lineheight = (int)(lineheight * ZoomFactor);

			if(mousePos.X < p1.X + 45 && mousePos.X > p1.X - 45 && mousePos.Y < p1.Y + lineheight && mousePos.Y > p1.Y - lineheight )
			{
				string firsthalf = GetWordLeft(i);
				
				mousePos = GetPositionFromCharIndex(i - firsthalf.Length);
				mousePos.Y += lineheight;
				string wordClicked = firsthalf + GetWordRight(i);

				foreach(string url in urlsList)
				{
					if (wordClicked.StartsWith(url))
					{
						sUrl = wordClicked;
						return true;
					}
				}
			}
			
			return false;
		}
		private void OnStTextBoxMouseMove(object sender, MouseEventArgs e)
		{

			sUrl = string.Empty;
			
			if(this.Text != string.Empty && e.Button == 0)
			{

				// here we take a hit at possible urls under the cursor
				Point mousePos = e.Location;
				if(GetClickedLink(ref mousePos))
				{
					string clickHint = sUrl;

					
					if(sUrl.Length > 150){
						clickHint = clickHint.Remove(150);
						clickHint = clickHint + "...";
					}
					
					clickHint = clickHint + "\n doubleclick to follow link";
					
					string tmp = tip.GetToolTip(this);
					if(string.Compare(clickHint, tmp) != 0)
					{
					//if there's already a tip set for the same link we avoid to set it again (and we avoid blinking of the tooltip)
						tip.SetToolTip(this, clickHint);	
					}
				}
			}
			if(sUrl == string.Empty)
			{
				tip.RemoveAll();
			}
		}
		
		protected override void WndProc(ref System.Windows.Forms.Message messg)
		{
			bool linkFollowed = false;
			if(messg.Msg == (int)Win32API.WM.LBUTTONDOWN)
			{
				// a drag of the selection starts with a press of the button in this box (not a drop's
				// made-up press); a drop dragged from elsewhere is no move
				pressedHere = Control.MouseButtons == MouseButtons.Left;
			}

			if(messg.Msg == 0x0203)
			{
				// we take a hit at a possible url hyperlink if it's doubleclick, otherwise we let the normal doubleclick event to proceed
				Point mousePos = Win32API.MakeLParmToPoint(messg.LParam);
				sUrl = string.Empty;

				if(this.Text != string.Empty && GetClickedLink(ref mousePos))
				{
					try
					{
						// a file or share link opens the folder that holds it: given to the shell, a program it names would run
						Uri link = new Uri(sUrl);
						System.Diagnostics.Process.Start(link.IsFile ? System.IO.Path.GetDirectoryName(link.LocalPath) : link.AbsoluteUri);
					}
					catch(Exception e)
					{
						System.Windows.Forms.MessageBox.Show(e.ToString());
					}
					linkFollowed = true; // we don't want to let the double click proceed
				}
			}
			
			if(messg.Msg == (int)Win32API.WM.LBUTTONDOWN || messg.Msg == (int)Win32API.WM.LBUTTONUP || messg.Msg == 0x0204 || messg.Msg == Win32API.WM_MOUSELEAVE )
			{
				if(notepadForm != null)
				{
					Boolean istouch = Win32API.IsTouchInput();
					if(istouch && notepadForm.maxTouchCount > 1)
					{
						return;
					}
				}
			}
			
			if(messg.Msg == (int)Win32API.WM.LBUTTONDOWN || messg.Msg == (int)Win32API.WM.MOUSEMOVE || messg.Msg == (int)Win32API.WM.LBUTTONUP )
			{
				if(notepadForm != null)
				{
					Boolean istouch = Win32API.IsTouchInput();
					if(istouch)
					{
						if(notepadForm.currentManipulation == StNotepadForm.CurrentManipulation.TranslateY || notepadForm.currentManipulation == StNotepadForm.CurrentManipulation.TranslateX )
						{
							messg.Result = new IntPtr(1);
							return;
						}
					}
				}
			}
			if(RestrictDraw)
			{
				if(messg.Msg == 0x0203) 
				{
					// on WM_LBUTTONDBLCLK we set focus if our notepad is inactive
					this.Focus();
				}
			}
			
			if(messg.Msg == 0x0204)
			{
				if(!IsGlassEnabled())
				{
					this.Focus();
				}
			}

			if( messg.Msg == 0x21 && !this.ContainsFocus) 
			{
				Message m = new Message();
				m.HWnd = messg.HWnd;
				m.LParam = Win32API.MakeLParam(PointToClient(Control.MousePosition));
				m.WParam = new IntPtr(1);
				m.Msg = Win32API.WM_LBUTTONDOWN;
				base.WndProc(ref m);
			}
																																																		
			if(messg.Msg == 0x000F || messg.Msg == 0x0115 || messg.Msg == 0x0114 || messg.Msg == 0x0014 || messg.Msg == 0x00B2 || messg.Msg == 0x003D || messg.Msg == 0x204E || messg.Msg == 0x0436 || messg.Msg == 0x2111)
			{
				if(updating || updatingLinks)
				{
					// these messages are swallowed while links are being recolored
					messg.Result = new IntPtr(1); 
				}
				else
				{
					base.WndProc(ref messg);
				}
			}
			else if(!linkFollowed)
			{
				base.WndProc(ref messg);
			}
			
			if(messg.Msg == 0x04E1 && notepadForm != null)
			{
				// we have to give a chance to re-set proper gestures
				
                if(!notepadForm.isInValidLicense)
				{
					if(EventSetZoom != null)
					{
						EventSetZoom(this, null);
					}
				}
			}
		}
		
		private bool IsGlassEnabled()
		{
			bool retVal = false;
			if (Environment.OSVersion.Version.Major >= 6)
			{
				int val = 0;
				Win32API.DwmIsCompositionEnabled(ref val);
				
				if(val > 0)
				{
					retVal = true;
				}
				else
				{
					retVal = false;
				}
			}
			else
			{
				retVal = false;
			}
			
			return retVal;
		}

		//This methode is special to spot shortcut keys (combination keys for example CTRL+key and TAB...)
		protected override bool ProcessCmdKey(ref Message m, Keys keyData)
		{
			KeyEventArgs e = new KeyEventArgs(keyData) ;
			
			bool isChecked = false; 
			if (e.Control)
			{
				
				//for alignement shortcut
				//CTRL SHIFT ,
				if (e.Shift)
				{
					if(e.KeyValue == 188 || e.KeyValue == 190 )
					{
						isChecked = true;
					}
				}
				
				// CTRL R
				if (e.KeyCode == Keys.R)//for Align Right shortcut
				{
					isChecked = true;
				}
					// CTRL L
				else if (e.KeyCode == Keys.L)//for Align Left shortcut
				{
					isChecked = true;
				}
					// CTRL J
				else if (e.KeyCode == Keys.J)//for Align Justification shortcut
				{
					isChecked = true;
				}
					// CTRL E
				else if (e.KeyCode == Keys.E)//for Align Center shortcut
				{
					isChecked = true;
				}
					// CTRL V
				else if (e.KeyCode == Keys.V)//for Paste shortcut
				{
					this.Paste();
					isChecked = true;
				}
					// CTRL C
				else if (e.KeyCode == Keys.C)//for Copy shortcut
				{
					DataObject dt = new DataObject();
					dt.SetData(DataFormats.Text, true, this.SelectedText);
					Clipboard.SetDataObject(dt, true);
					isChecked = true;
				}
					// CTRL A
				else if (e.KeyCode == Keys.A)//for Select all text shortcut
				{
					this.SelectAll();
					isChecked = true;
				}
					// CTRL X
				else if (e.KeyCode == Keys.X)//for Cut shortcut
				{
					this.Cut();
					isChecked = true;
				}
					// CTRL Z
				else if (e.KeyCode == Keys.Z)//for Undo shortcut
				{ 					
					this.Undo();
					isChecked = true;
				}
					// CTRL Y
				else if (e.KeyCode == Keys.Y)//for Redo shortcut
				{ 
					this.Redo();
					isChecked = true;
				}
			}
			else if(e.KeyCode == Keys.Insert)
			{
				plain_text = !plain_text;
				
			}
			
			else if(e.KeyCode == Keys.Back)
			{
				if(this.SelectionStart > 0 && this.SelectionLength == 0)
				{
					string ch = Convert.ToString(this.Text[this.SelectionStart - 1]);
				}
				
			}
			
			else if(e.KeyCode == Keys.Delete)
			{
				if(this.SelectionStart < this.Text.Length  && this.SelectionLength == 0)
				{
					string ch = Convert.ToString(this.Text[this.SelectionStart]);
				}
				
			}

			if(!isChecked)
			{
				ColorParseRightUp();
				
				return base.ProcessCmdKey(ref m, keyData);
			}
			else
			{
				//means that a shortcut have been checked	
				return true;
			}
		}
		
		private void StTextBox_DragEnter(object sender, DragEventArgs e)
		{
			notepadForm.StNotepadForm_DragEnter(notepadForm.textnotepad, e);
		}
		
		protected override void OnDragOver(DragEventArgs drgevent)
		{
			if(!pressedHere)
			{
				return;
			}
			movepos = this.SelectionStart;
			movetext = this.SelectedText;

		}
		
		protected override void OnMouseUp(MouseEventArgs mevent)
		{
			movepos = -1;
			movetext = "";
			pressedHere = false;
			base.OnMouseUp(mevent);
		}
		
		
		protected override void OnDragDrop(DragEventArgs e)
		{

			if (e.Data.GetDataPresent(DataFormats.Text, false)) 
			{
				updating = true;
				string droptext = Convert.ToString(e.Data.GetData(DataFormats.Text));
				
				if(movepos != -1 && movetext != "" && movetext != null)
				{
					// we have to move the text ourselves:
					
					int backcursorpos = SelectionStart;
					this.Select(movepos, movetext.Length);
					
					this.SelectedText = "";
					
					if(backcursorpos > movepos)
					{
						backcursorpos = backcursorpos - movetext.Length;
					}

					this.SelectionStart = backcursorpos;

				}
				updating = false;
				
				
				

				int position = SelectionStart;
				
				
				this.SelectedText = droptext;
				UpdatePastedLinks( position );
				
				e.Effect = DragDropEffects.None;
				movepos = -1;
				movetext = "";
				pressedHere = false;
				return;
			}
			
			else if (e.Data.GetDataPresent(DataFormats.FileDrop, false)) 
			{
				
				notepadForm.StNotepadForm_DragDrop(notepadForm.textnotepad, e);
				e.Effect = DragDropEffects.None;
				return;
			}

			
		}

		string GetWordLeft()
		{
			return GetWordLeft(this.SelectionStart);
		}
		
		string GetWordLeft(int pos)
		{
			string tmp = "";
			char c = '\0';
			int x = pos;
			
			if(x == 0)
			{
				return "";
			}
			
			while(c != ' ' && c!= '\n' && x > 0)
			{
				x--;
				c = Text.Substring(x, 1)[0];
				tmp += Convert.ToString(c);
			}

			char[] chars = tmp.ToCharArray();
			Array.Reverse(chars);
			tmp = new string(chars);

			return tmp.Trim();
		}
		
		string GetWordRight()
		{
			return GetWordRight(this.SelectionStart);
		}
		
		string GetWordRight(int pos)
		{
			string tmp = "";
			char c = '\0';
			int x = pos;
			
			if(x > Text.Length-1)
			{
				return "";
			}
			while(x < Text.Length)
			{
				c = Text.Substring(x, 1)[0];
				if(c != ' ' && c!= '\n')
				{
					tmp += Convert.ToString(c);
				}
				else
				{
					break;
				}
				x++;
			}
			return tmp.Trim();
		}

		string GetWord()
		{
			return GetWordLeft() + GetWordRight();
		}
		
		// remembers whether the cursor is on a link before the key is processed
		private void ColorParseRightUp()
		{
			cursorWasOnLink = false;
			if(!detectUrls)
			{
				return;
			}
			if(settingFont)
			{
				// don't parse links while setting font or color with setfont() and setcolor()
				return;
			}
			string wordRight = GetWord();
			
			if(wordRight.Length > 5)
			{	
				foreach(string url in urlsList)
				{
					if (wordRight.StartsWith(url))
					{	
						// found a url
						cursorWasOnLink = true;
						break;
					}
				}
			}
			else if(wordRight.StartsWith(@"\\"))
			{	
				// found a local computer file
				cursorWasOnLink = true;
			}
		}
		
		private void TextBox_TextChanged(object sender, EventArgs ea)
		{
			ColorParseTextChange();
		}
		
		public new Color SelectionColor
		{
			set
			{
				if(base.SelectionColor != value) 
				{
					base.SelectionColor = value;
					
				}
			}
			get{return base.SelectionColor;}
		}
		
		// this is the main function to decide how to color text
		private void ColorParseTextChange()
		{
			bool oldModified = Modified;

			if(detectUrls && !settingFont)
			{
				bool found = false;
				bool afterSpace = false;
				
				char spacecheck;

				// a hack to make link parsing better when pasting
				if(this.Text != string.Empty && this.SelectionStart > 0)
				{
					spacecheck = this.Text[this.SelectionStart - 1];
					if(spacecheck == ' ' || spacecheck == '\n')
					{
						afterSpace = true;
						SelectionColor = textColor; // here we decide to clear text to default text color when pasting something which is not a link and is surrounded by links
						ForeColor = textColor;
            		}
				}
				string wordLeft;
				if(!afterSpace)
				{
					wordLeft = GetWordLeft();
					string wordRight = wordLeft + GetWordRight ();

					foreach(string url in urlsList)
					{
						if (wordRight.StartsWith(url))
						{
							ColorWord(true, this.SelectionStart - wordLeft.Length, wordRight.Length);
							found = true;
							break;
						}
					}
					if(!found)
					{
						if(cursorWasOnLink)
						{
							ColorWord(false, this.SelectionStart - wordLeft.Length, wordRight.Length);
                            SelectionColor = textColor;
							ForeColor = textColor;
						}
					}
				}
				else
				{
					// url parsing if pasting URL (in the middle of the text)
					wordLeft =	GetWordLeft(this.SelectionStart-1);
					if(wordLeft.Length > 5)
					{
						foreach(string url in urlsList)
						{
							if (wordLeft.StartsWith(url))
							{
								ColorWord(true, this.SelectionStart - wordLeft.Length - 1, wordLeft.Length );
								found = true;
								break;
							}
						}
					}
					else if(wordLeft.StartsWith(@"\\"))
					{
						ColorWord(true, this.SelectionStart - wordLeft.Length - 1, wordLeft.Length);
						found = true;
					}

					if(!found)
						if(cursorWasOnLink)
						{
							ColorWord(false, this.SelectionStart - wordLeft.Length - 1, wordLeft.Length);
							SelectionColor = textColor;
							ForeColor = textColor;
						}
					
					string wordRight = GetWordRight();
					found = false;
					if(wordRight.Length > 5)
					{
						foreach(string url in urlsList)
						{
							if (wordRight.StartsWith(url))
							{
								ColorWord(true, this.SelectionStart, wordRight.Length);
								found = true;
								break;
							}
						}
					}
					else if(wordRight.StartsWith(@"\\"))
					{
						ColorWord(true, this.SelectionStart, wordRight.Length);
						found = true;
					}
					
					if(!found)
					{
						if(cursorWasOnLink)
						{
							ColorWord(false, this.SelectionStart, wordRight.Length);
							SelectionColor = textColor;
							ForeColor = textColor;
						}
					}
				}
			}
			
			Modified = oldModified;
			updating = false;
			
		}
		
		
		// this is a helper to convert colors to right format for casting
		private static int ToColorRef(byte r, byte g, byte b)
		{
			return r | (g << 8) | (b << 16);
		}

		// this sets the whole text to be links (urls)
		internal void UpdateLinks ()
		{
			updating = true;
			updatingLinks = true;
			
			bool oldModified = Modified;
			if(detectUrls)
			{
				string txt = Text;
				string firsthalf;
				int i;
				
				for (i = 0; i < txt.Length; i++)
	            {
					firsthalf = "";
					while (i < txt.Length && txt[i] != ' ' && txt[i] != '\n')
	                {
						firsthalf += txt[i];
						i++;
					}
					foreach(string url in urlsList)
					{
						if (firsthalf.StartsWith(url))
			            {
							int startLink = (i - firsthalf.Length) > 0 ? (i - firsthalf.Length) : 0;
							ColorWord(true, startLink, firsthalf.Length);
							break;
			            }
					}
	            }
			}
			else if(!Initialiazing)
			{
				ColorWord(false, 0, Text.Length);
			}
			Modified = oldModified;
			updating = false;
			updatingLinks = false;
		}

		// this sets the pasted text or inserted text to reflect if it's links or other text

		internal void UpdatePastedLinks(int position)
		{
			updating = true;

			bool oldModified = Modified;
			if(detectUrls)
			{
				int backcursorpos = this.SelectionStart;
				int backselection = this.SelectionLength;

				string txt = Text;
				string firsthalf = GetWordLeft(position);

				int i = position;
				
				while(i < backcursorpos)
				{
					while(i < txt.Length &&(txt[i] != ' ' && txt[i] != '\n'))
					{
						firsthalf += txt[i];
						i++;
					}
					foreach(string url in urlsList)
					{
						if (firsthalf.StartsWith(url))
			            {
							int startLink = (i - firsthalf.Length) > 0 ? (i - firsthalf.Length) : 0;
							ColorWord(true, startLink, firsthalf.Length);
							break;
			            }
					}
					firsthalf = "";
					i++;
				}
			}
			Modified = oldModified;
			updating = false;
		}

		// this is the method which actually makes the color changes through the text object model
		private void ColorWord(bool isUrl, int start, int length)
		{

			try
			{
				IRichEditOle reo = this.GetRichEditOleInterface();
				IntPtr pRet = Marshal.GetIUnknownForObject(reo);
				IntPtr doc = IntPtr.Zero;
				Guid inGuid = typeof(ITextDocument).GUID;
				Marshal.QueryInterface(pRet, ref inGuid, out doc);
				Marshal.Release(pRet);
				
				ITextDocument txtDoc = Marshal.GetObjectForIUnknown(doc) as ITextDocument;

				ITextRange newRange = txtDoc.Range(start,start + length);
				
				txtDoc.Freeze();
				txtDoc.Undo(tomSuspend); // suspend undo recording while the color changes
				txtDoc.Redo(tomSuspend);
				
				if(isUrl == true)
				{
					newRange.Font.ForeColor = ToColorRef(linkCol.R, linkCol.G, linkCol.B);
				}
				else
				{
					
					newRange.Font.ForeColor = ToColorRef(textColor.R, textColor.G, textColor.B);
				}
				txtDoc.Undo(tomResume);
				txtDoc.Redo(tomResume);
				txtDoc.Unfreeze();
				Marshal.Release(doc);
				
				txtDoc = null;
				newRange = null;

				ReleaseRichEditOleInterface();
				
			}
			catch(Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.ToString());
			}
			
		}
		// this is the hack (yes API-related) to let us set font for the whole document
		private void SetFont(Font font)
		{
			try
			{
				IRichEditOle reo = this.GetRichEditOleInterface();
				IntPtr pRet = Marshal.GetIUnknownForObject(reo);
				IntPtr doc = IntPtr.Zero;
				Guid inGuid = typeof(ITextDocument).GUID;
				Marshal.QueryInterface(pRet, ref inGuid, out doc);
				Marshal.Release(pRet);
				ITextDocument txtDoc = Marshal.GetObjectForIUnknown(doc) as ITextDocument;

				txtDoc.Freeze();
				txtDoc.Undo(tomSuspend); // suspend undo recording while the font changes
				base.Font = font;
				txtDoc.Undo(tomResume);
				txtDoc.Unfreeze();
				Marshal.Release(doc);
				txtDoc = null;

				ReleaseRichEditOleInterface();
			}
			catch(Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.ToString());
			}
			
		}
		
		// this is the hack (yes API-related) to let us set color for the whole document
		private void SetColor(Color col)
		{
			try
			{
				IRichEditOle reo = this.GetRichEditOleInterface();
				IntPtr pRet = Marshal.GetIUnknownForObject(reo);
				IntPtr doc = IntPtr.Zero;
				
				Guid inGuid = typeof(ITextDocument).GUID;
				Marshal.QueryInterface(pRet, ref inGuid, out doc);
				Marshal.Release(pRet);
				ITextDocument txtDoc = Marshal.GetObjectForIUnknown(doc) as ITextDocument;

				txtDoc.Freeze();
				txtDoc.Undo(tomSuspend); // suspend undo recording while the color changes
				base.ForeColor = col;
				txtDoc.Undo(tomResume);
				txtDoc.Unfreeze();
				Marshal.Release(doc);
				txtDoc = null;

				ReleaseRichEditOleInterface();
			}
			catch(Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.ToString());
			}
			
		}

		// copy puts the selected text on the clipboard as plain text
		public new void Copy()
		{
			DataObject dt = new DataObject();
			dt.SetData(DataFormats.Text, true, this.SelectedText);
			Clipboard.SetDataObject(dt, true);
		}
		
		// paste as plain text and color the pasted links
		public new void Paste()
		{
			int back = this.SelectionStart;

			string cliptext = Convert.ToString(Clipboard.GetDataObject().GetData("Text"));
			
			this.SelectionColor = this.ForeColor;
			base.Paste(DataFormats.GetFormat("Text"));
			UpdatePastedLinks(back);
		}
		
		public new void Cut()
		{
			DataObject dt = new DataObject();
			dt.SetData(DataFormats.Text, true, this.SelectedText);
			Clipboard.SetDataObject(dt, true);
			this.SelectedText = "";
		}

		#endregion

		#region Public Methods

		
		public IRichEditOle GetRichEditOleInterface()
		{
			if (this.IRichEditOleValue == null)
		    {
				IntPtr oleCom = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(IntPtr)));
		        Marshal.WriteIntPtr(oleCom, IntPtr.Zero); // init to nothing.
		        try
		        {
		            if (Convert.ToInt32(Win32API.SendMessage(this.Handle, (uint)Win32API.WM.EM_GETOLEINTERFACE, IntPtr.Zero, oleCom)) != 0)
		            {
		                //Get the value stored in the Ole COM memory:
		            	IntPtr pRet = Marshal.ReadIntPtr(oleCom);
		                
						try
						{
			                if (pRet != IntPtr.Zero)
							{
			                    Guid iid = new Guid("00020D00-0000-0000-c000-000000000046"); // hard coded IID for IRichEditOle.  can use Marshal.GenerateGuidForType(GetType(IRichEditOle))
			                    Marshal.QueryInterface(pRet, ref iid, out this.IRichEditOlePtr);
			                    // Now get the typed object out:
			                    this.IRichEditOleValue = (IRichEditOle)Marshal.GetObjectForIUnknown(this.IRichEditOlePtr);
			                    if (this.IRichEditOleValue == null)
							    {
			                        throw new Exception("Failed to get the object wrapper for the interface.");
							    }
			                }
							else
							{
			                    throw new Exception("Failed to get the pointer.");
							}
						}
						finally
	                    {
	                        Marshal.Release(pRet);  // cleanup:  remove the extra reference :)
	                    }
		            }
		            else
		            {
		                throw new Exception("EM_GETOLEINTERFACE failed.");
		            }
		        }
		        catch (Exception)
		        {
		            this.ReleaseRichEditOleInterface();
		        }
		        finally
		        {
		            Marshal.FreeCoTaskMem(oleCom);
		        }
		    }

		    return this.IRichEditOleValue;
		}
		
		public void ReleaseRichEditOleInterface()
		{
		    if (IRichEditOlePtr != IntPtr.Zero)
			{
		        Marshal.Release(IRichEditOlePtr);
			}
		    IRichEditOlePtr = IntPtr.Zero;
		    IRichEditOleValue = null;
		}



		private void t_mnu_file_open_Click(object sender, System.EventArgs e)		
		{
		    OpenFileDialog of = new OpenFileDialog();
		    of.ShowDialog( this );
		}
		#endregion
	}
}
